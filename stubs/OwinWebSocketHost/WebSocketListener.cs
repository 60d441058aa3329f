// Stands in for the OWIN self-host's web socket acceptance (the Owin packages are not served, and Mono's
// HttpListener doesn't accept web sockets). It listens on one address and port, reads each HTTP request,
// answers an upgrade to a web socket on the given path with 101 and hands the socket, made by the served
// System.Net.WebSockets.WebSocketProtocol package, with the request's headers and the client's end point
// to the accept handler; an upgrade the optional authorize check refuses gets 401. Any other connection is
// piped, with the bytes already read, to the HTTP listener on the given port of the same address (the OWIN host serves
// the HTTP API on the same port; ClientOf names the client behind a piped connection), or, without one,
// answered 404. ReceiveMessageAsync reads one whole message
// from such a socket.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Stubs.OwinWebSocketHost
{
    public sealed class WebSocketListener : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly string _path;
        private readonly Func<WebSocket, IReadOnlyDictionary<string, string>, IPEndPoint, Task> _accept;
        private readonly Func<IReadOnlyDictionary<string, string>, bool> _authorize;
        private readonly int _httpPort;
        private static readonly ConcurrentDictionary<string, IPEndPoint> Clients = new ConcurrentDictionary<string, IPEndPoint>();

        public WebSocketListener(string address, int port, string path, Func<WebSocket, IReadOnlyDictionary<string, string>, IPEndPoint, Task> accept,
            Func<IReadOnlyDictionary<string, string>, bool> authorize = null, int httpPort = 0)
        {
            _listener = new TcpListener(IPAddress.Parse(address), port);
            _path = path;
            _accept = accept;
            _authorize = authorize ?? (headers => true);
            _httpPort = httpPort;
        }

        public int Port
        {
            get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
        }

        public void Start()
        {
            _listener.Start();
            Task.Run(AcceptLoopAsync);
        }

        public void Dispose()
        {
            _listener.Stop();
        }

        /// <summary>One whole message from the socket (its type and bytes, frames joined); null when the peer closes.</summary>
        public static async Task<Tuple<WebSocketMessageType, byte[]>> ReceiveMessageAsync(WebSocket socket)
        {
            var message = new MemoryStream();
            var buffer = new byte[65536];
            WebSocketReceiveResult result;
            do
            {
                result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                if (result.MessageType == WebSocketMessageType.Close)
                {
                    return null;
                }
                message.Write(buffer, 0, result.Count);
            }
            while (!result.EndOfMessage);
            return Tuple.Create(result.MessageType, message.ToArray());
        }

        private async Task AcceptLoopAsync()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await _listener.AcceptTcpClientAsync();
                }
                catch (Exception ex) when (ex is ObjectDisposedException || ex is SocketException || ex is InvalidOperationException)
                {
                    return;
                }
                Task.Run(() => ServeAsync(client));
            }
        }

        private async Task ServeAsync(TcpClient client)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                string requestLine;
                var read = new MemoryStream();
                Dictionary<string, string> headers = ReadRequest(stream, read, out requestLine);
                string[] parts = (requestLine ?? string.Empty).Split(' ');
                string target = parts.Length > 1 ? parts[1].Split('?')[0] : string.Empty;
                string key;
                if (!string.Equals(target, _path, StringComparison.OrdinalIgnoreCase) || !headers.TryGetValue("Sec-WebSocket-Key", out key))
                {
                    if (_httpPort == 0)
                    {
                        WriteText(stream, "HTTP/1.1 404 Not Found\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                        return;
                    }
                    await PipeAsync(client, read.ToArray());
                    return;
                }
                if (!_authorize(headers))
                {
                    WriteText(stream, "HTTP/1.1 401 Unauthorized\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                    return;
                }
                string accept;
                using (SHA1 sha1 = SHA1.Create())
                {
                    accept = Convert.ToBase64String(sha1.ComputeHash(Encoding.ASCII.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
                }
                WriteText(stream, "HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n");
                using (WebSocket socket = WebSocketProtocol.CreateFromStream(stream, true, null, TimeSpan.FromSeconds(30)))
                {
                    await _accept(socket, headers, (IPEndPoint)client.Client.RemoteEndPoint);
                }
            }
        }

        /// <summary>The client of a piped connection, by the pipe's end that the HTTP listener sees; null for any other.</summary>
        public static IPEndPoint ClientOf(IPEndPoint pipeEnd)
        {
            IPEndPoint client;
            return Clients.TryGetValue(pipeEnd.ToString(), out client) ? client : null;
        }

        /// <summary>Pipes the connection both ways to the HTTP listener, the bytes already read first.</summary>
        private async Task PipeAsync(TcpClient client, byte[] read)
        {
            using (var http = new TcpClient())
            {
                await http.ConnectAsync(((IPEndPoint)_listener.LocalEndpoint).Address, _httpPort);
                string pipeEnd = http.Client.LocalEndPoint.ToString();
                Clients[pipeEnd] = (IPEndPoint)client.Client.RemoteEndPoint;
                try
                {
                    NetworkStream httpStream = http.GetStream();
                    await httpStream.WriteAsync(read, 0, read.Length);
                    await Task.WhenAll(CopyAsync(client.GetStream(), httpStream, http.Client), CopyAsync(httpStream, client.GetStream(), client.Client));
                }
                finally
                {
                    IPEndPoint removed;
                    Clients.TryRemove(pipeEnd, out removed);
                }
            }
        }

        private static async Task CopyAsync(Stream from, Stream to, Socket toSocket)
        {
            try
            {
                await from.CopyToAsync(to);
                toSocket.Shutdown(SocketShutdown.Send);
            }
            catch (Exception ex) when (ex is IOException || ex is SocketException || ex is ObjectDisposedException)
            {
                toSocket.Close();
            }
        }

        private static Dictionary<string, string> ReadRequest(Stream stream, Stream read, out string requestLine)
        {
            var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            requestLine = ReadLine(stream, read);
            string line;
            while (!string.IsNullOrEmpty(line = ReadLine(stream, read)))
            {
                int colon = line.IndexOf(':');
                if (colon > 0)
                {
                    headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                }
            }
            return headers;
        }

        private static string ReadLine(Stream stream, Stream read)
        {
            var line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0)
            {
                read.WriteByte((byte)b);
                if (b == '\n')
                {
                    break;
                }
                if (b != '\r')
                {
                    line.Append((char)b);
                }
            }
            return b < 0 && line.Length == 0 ? null : line.ToString();
        }

        private static void WriteText(Stream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
