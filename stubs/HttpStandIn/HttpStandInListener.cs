// Shared by the HTTP stand-ins of outside servers (DorraTro, ZKBio Security, the SignalR hub, the SOAP
// services): an HttpListener on 127.0.0.1 at a port (0: a free one) that hands each request to the
// stand-in's answer, one after another on the listener's loop (a stand-in that answers on a task of
// its own starts it there), and the JSON answer they write.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Stubs.HttpStandIn
{
    public sealed class HttpStandInListener : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();

        public HttpStandInListener(int port, Action<HttpListenerContext> answer)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }

            Port = port;
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _listener.Start();
            Task.Run(() => ServeAsync(answer));
        }

        public int Port { get; }

        public void Dispose()
        {
            _listener.Close();
        }

        public static void WriteJson(HttpListenerResponse response, int statusCode, JToken body, string contentType = "application/json")
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body.ToString(Formatting.None));
            response.StatusCode = statusCode;
            response.ContentType = contentType;
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        private async Task ServeAsync(Action<HttpListenerContext> answer)
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }

                answer(context);
            }
        }
    }
}
