// Stands in for a Biostar 2 access-control server on 127.0.0.1: its HTTP API (sign-in with the
// session id in the "bs-session-id" header, the lists of devices, device groups, doors and door
// groups, starting the events) and its event web socket (/wsapi), serving what a test puts in.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Stubs.Biostar2
{
    public sealed class Biostar2ServerStub : IDisposable
    {
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly Dictionary<string, string> _passwords = new Dictionary<string, string>();
        private readonly ConcurrentDictionary<string, bool> _sessions = new ConcurrentDictionary<string, bool>();
        private readonly BlockingCollection<string> _messages = new BlockingCollection<string>();

        public Biostar2ServerStub()
        {
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            Task.Run(AcceptAsync);
        }

        public int Port { get; }

        /// <summary>
        /// The answers of GET /api/devices, /api/device_groups, /api/doors and /api/door_groups, by path.
        /// </summary>
        public Dictionary<string, string> Lists { get; } = new Dictionary<string, string>();

        public void AddUser(string login, string password)
        {
            _passwords[login] = password;
        }

        /// <summary>
        /// A message for the event stream, sent once a session has started its events; null closes
        /// the stream.
        /// </summary>
        public void Send(string message)
        {
            _messages.Add(message);
        }

        public void Dispose()
        {
            _listener.Stop();
        }

        private async Task AcceptAsync()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await _listener.AcceptTcpClientAsync();
                }
                catch (Exception)
                {
                    return;
                }

                _ = Task.Run(() => Serve(client));
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                string requestLine = ReadLine(stream);
                var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                for (string line = ReadLine(stream); line.Length > 0; line = ReadLine(stream))
                {
                    int colon = line.IndexOf(':');
                    headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                }

                byte[] body = new byte[headers.TryGetValue("Content-Length", out string length) ? int.Parse(length) : 0];
                for (int read = 0; read < body.Length;)
                {
                    read += stream.Read(body, read, body.Length - read);
                }

                string[] parts = requestLine.Split(' ');
                if (parts[1] == "/wsapi")
                {
                    StreamEvents(stream, headers["Sec-WebSocket-Key"]);
                    return;
                }

                Answer(stream, parts[0], parts[1], headers, Encoding.UTF8.GetString(body));
            }
        }

        private void Answer(Stream stream, string method, string path, Dictionary<string, string> headers, string body)
        {
            if (method == "POST" && path == "/api/login")
            {
                JToken user = JObject.Parse(body)["User"];
                string login = (string)user?["login_id"];
                if (login == null || !_passwords.TryGetValue(login, out string password) || password != (string)user["password"])
                {
                    Write(stream, "401 Unauthorized", "{\"Response\":{\"code\":\"401\",\"message\":\"Login failed\"}}", null);
                    return;
                }

                string sessionId = Guid.NewGuid().ToString("N");
                _sessions[sessionId] = false;
                Write(stream, "200 OK", "{\"Response\":{\"code\":\"0\"}}", sessionId);
                return;
            }

            if (!headers.TryGetValue("bs-session-id", out string session) || !_sessions.ContainsKey(session))
            {
                Write(stream, "401 Unauthorized", "{\"Response\":{\"code\":\"401\",\"message\":\"Login required\"}}", null);
                return;
            }

            if (method == "POST" && path == "/api/events/start")
            {
                _sessions[session] = true;
                Write(stream, "200 OK", "{\"Response\":{\"code\":\"0\"}}", null);
                return;
            }

            if (method == "GET" && Lists.TryGetValue(path, out string list))
            {
                Write(stream, "200 OK", list, null);
                return;
            }

            Write(stream, "404 Not Found", "{\"Response\":{\"code\":\"404\"}}", null);
        }

        /// <summary>
        /// Web socket: the first message names the session; once that session has started its events,
        /// the queued messages are sent as text frames until a null closes the stream.
        /// </summary>
        private void StreamEvents(Stream stream, string key)
        {
            string accept = Convert.ToBase64String(SHA1.Create().ComputeHash(Encoding.ASCII.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
            byte[] handshake = Encoding.ASCII.GetBytes("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n");
            stream.Write(handshake, 0, handshake.Length);

            string sessionMessage = ReadFrame(stream);
            string session = sessionMessage.Substring(sessionMessage.IndexOf('=') + 1);
            while (_sessions.TryGetValue(session, out bool started) && !started)
            {
                System.Threading.Thread.Sleep(20);
            }

            foreach (string message in _messages.GetConsumingEnumerable())
            {
                if (message == null)
                {
                    stream.Write(new byte[] { 0x88, 0 }, 0, 2);
                    return;
                }

                byte[] payload = Encoding.UTF8.GetBytes(message);
                byte[] header = payload.Length < 126
                    ? new byte[] { 0x81, (byte)payload.Length }
                    : new byte[] { 0x81, 126, (byte)(payload.Length >> 8), (byte)payload.Length };
                stream.Write(header, 0, header.Length);
                stream.Write(payload, 0, payload.Length);
            }
        }

        private static string ReadFrame(Stream stream)
        {
            byte[] head = ReadBytes(stream, 2);
            int length = head[1] & 0x7F;
            if (length == 126)
            {
                byte[] extended = ReadBytes(stream, 2);
                length = (extended[0] << 8) | extended[1];
            }

            byte[] mask = ReadBytes(stream, 4);
            byte[] payload = ReadBytes(stream, length);
            return Encoding.UTF8.GetString(payload.Select((b, i) => (byte)(b ^ mask[i % 4])).ToArray());
        }

        private static byte[] ReadBytes(Stream stream, int count)
        {
            byte[] bytes = new byte[count];
            for (int read = 0; read < count;)
            {
                read += stream.Read(bytes, read, count - read);
            }

            return bytes;
        }

        private static string ReadLine(Stream stream)
        {
            var line = new StringBuilder();
            for (int b = stream.ReadByte(); b != '\n' && b >= 0; b = stream.ReadByte())
            {
                if (b != '\r')
                {
                    line.Append((char)b);
                }
            }

            return line.ToString();
        }

        private static void Write(Stream stream, string status, string body, string sessionId)
        {
            byte[] content = Encoding.UTF8.GetBytes(body);
            string head = "HTTP/1.1 " + status + "\r\nContent-Type: application/json\r\nContent-Length: " + content.Length
                          + (sessionId == null ? string.Empty : "\r\nbs-session-id: " + sessionId) + "\r\nConnection: close\r\n\r\n";
            byte[] headBytes = Encoding.ASCII.GetBytes(head);
            stream.Write(headBytes, 0, headBytes.Length);
            stream.Write(content, 0, content.Length);
        }
    }
}
