using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Gardalor.ClientServer;

/// <summary>
/// A server on 127.0.0.1 for the client-side tests: answers each HTTP request with the handler's
/// status and body; requests to RequestSerializer.RequestPath get the protocol's form (one JSON object
/// per line for each object the request handler returns).
/// </summary>
internal sealed class LoopbackHttpServer : IDisposable
{
    private readonly HttpListener _listener = new HttpListener();
    private readonly Thread _thread;

    public LoopbackHttpServer(Func<HttpListenerRequest, string, Tuple<int, string>> handler)
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Url = "http://127.0.0.1:" + Port;
        _listener.Prefixes.Add(Url + "/");
        _listener.Start();
        _thread = new Thread(() => Serve(handler)) { IsBackground = true };
        _thread.Start();
    }

    public int Port { get; }

    public string Url { get; }

    /// <summary>A server of the request protocol: the handler gets each request object and returns the objects to send back.</summary>
    public static LoopbackHttpServer ForRequests(Func<object, object[]> handler)
    {
        return new LoopbackHttpServer((request, body) =>
        {
            if (request.Url.AbsolutePath != RequestSerializer.RequestPath)
            {
                return Tuple.Create(404, string.Empty);
            }
            var answer = new StringBuilder();
            foreach (object value in handler(RequestSerializer.Deserialize(body)))
            {
                answer.Append(RequestSerializer.Serialize(value)).Append('\n');
            }
            return Tuple.Create(200, answer.ToString());
        });
    }

    private void Serve(Func<HttpListenerRequest, string, Tuple<int, string>> handler)
    {
        while (_listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = _listener.GetContext();
            }
            catch (Exception)
            {
                return;
            }
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            Tuple<int, string> answer;
            try
            {
                answer = handler(context.Request, body);
            }
            catch (Exception ex)
            {
                answer = Tuple.Create(500, ex.Message);
            }
            byte[] bytes = Encoding.UTF8.GetBytes(answer.Item2);
            context.Response.StatusCode = answer.Item1;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    public void Dispose()
    {
        _listener.Close();
    }
}
