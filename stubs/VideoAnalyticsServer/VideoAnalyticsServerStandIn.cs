// Stands in for the video-analytics server, another server of the system that analyses the cameras
// bound to it; it can't be had here. It listens on 127.0.0.1 for the web socket of the servers whose
// cameras it analyses (ws://127.0.0.1:<port>/ws, HTTP basic authorization with the system account's
// login and password) and answers each command with its RequestId (Ok). A SubscribeEvents command
// subscribes the connection to the camera it names; binary messages are the camera's frames and are
// counted. It analyses nothing itself: RaiseEvent raises an event on every subscribed camera, sent as
// the analytics server sends its events (ProcessCoreEvent, the event in a SuccessResponse, JSON with
// type names).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Gardalor.ClientServer.WebSockets;
using Gardalor.Network.WebSockets.Dto;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Util;
using Gardalor.VideoAnalyticsServer;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Stubs.VideoAnalyticsServer
{
    public sealed class VideoAnalyticsServerStandIn : IDisposable
    {
        private static readonly JsonSerializerSettings EventSettings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Objects,
            Binder = new TypeNameAssemblyExcludingSerializationBinder()
        };

        private readonly TcpListener _listener;
        private readonly string _authorization;
        private readonly List<Tuple<Stream, Guid>> _subscriptions = new List<Tuple<Stream, Guid>>();
        private int _framesReceived;

        public VideoAnalyticsServerStandIn(int port, string login, string password)
        {
            _authorization = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(login + ":" + password));
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            Task.Run(AcceptAsync);
        }

        public int Port { get; }

        /// <summary>The commands the servers sent, as JSON.</summary>
        public List<string> Commands { get; } = new List<string>();

        public int FramesReceived
        {
            get { return _framesReceived; }
        }

        /// <summary>The cameras the connections are subscribed to.</summary>
        public List<Guid> SubscribedCameras
        {
            get
            {
                lock (_subscriptions)
                {
                    return _subscriptions.ConvertAll(subscription => subscription.Item2);
                }
            }
        }

        /// <summary>Raises the event on every subscribed camera; answers how many got it.</summary>
        public int RaiseEvent(RawEvent rawEvent)
        {
            List<Tuple<Stream, Guid>> subscriptions;
            lock (_subscriptions)
            {
                subscriptions = new List<Tuple<Stream, Guid>>(_subscriptions);
            }
            int sent = 0;
            foreach (Tuple<Stream, Guid> subscription in subscriptions)
            {
                var serverEvent = new VideoAnalyticsServerEvent
                {
                    CoreEvent = CoreEvent.CreateChannelEvent(subscription.Item2, rawEvent, InitiatorFactory.GetInitiator(SystemInitiatorTypes.Server), EventCategories.Simple)
                };
                string content = JsonConvert.SerializeObject(new SuccessResponse { SuccessParams = new EventResponseParams { Event = serverEvent } }, EventSettings);
                try
                {
                    Send(subscription.Item1, Response(Guid.NewGuid(), CommandType.ProcessCoreEvent, Encoding.UTF8.GetBytes(content)));
                    sent++;
                }
                catch (IOException)
                {
                }
            }
            return sent;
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
                Task.Run(() => Serve(client));
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    if (Handshake(stream))
                    {
                        Receive(stream);
                    }
                }
                catch (IOException)
                {
                }
                finally
                {
                    lock (_subscriptions)
                    {
                        _subscriptions.RemoveAll(subscription => subscription.Item1 == stream);
                    }
                }
            }
        }

        private void Receive(Stream stream)
        {
            while (true)
            {
                int opcode;
                byte[] payload = ReadMessage(stream, out opcode);
                if (payload == null || opcode == 8)
                {
                    return;
                }
                if (opcode == 2)
                {
                    Interlocked.Increment(ref _framesReceived);
                }
                if (opcode != 1)
                {
                    // Frames are counted; pings and pongs need no answer.
                    continue;
                }
                string json = Encoding.UTF8.GetString(payload);
                lock (Commands)
                {
                    Commands.Add(json);
                }
                JObject command = JObject.Parse(json);
                var commandType = (CommandType)command.Value<int>("CommandType");
                if (commandType == CommandType.SubscribeEvents)
                {
                    lock (_subscriptions)
                    {
                        _subscriptions.Add(Tuple.Create(stream, Guid.Parse((string)command["SubscribeEventsParams"]["CameraId"])));
                    }
                }
                Send(stream, Response(Guid.Parse(command.Value<string>("RequestId")), commandType, null));
            }
        }

        private static byte[] Response(Guid requestId, CommandType commandType, byte[] data)
        {
            var response = new CommandResponse { RequestId = requestId, CommandType = commandType, MessageCode = MessageCode.Ok, Data = data };
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(response));
        }

        private bool Handshake(Stream stream)
        {
            var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string line;
            while (!string.IsNullOrEmpty(line = ReadLine(stream)))
            {
                int colon = line.IndexOf(':');
                if (colon > 0)
                {
                    headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                }
            }
            string authorization;
            if (!headers.TryGetValue("Authorization", out authorization) || authorization != _authorization)
            {
                WriteAscii(stream, "HTTP/1.1 401 Unauthorized\r\nContent-Length: 0\r\n\r\n");
                return false;
            }
            string accept;
            using (SHA1 sha1 = SHA1.Create())
            {
                accept = Convert.ToBase64String(sha1.ComputeHash(Encoding.ASCII.GetBytes(headers["Sec-WebSocket-Key"] + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
            }
            WriteAscii(stream, "HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n");
            return true;
        }

        private static string ReadLine(Stream stream)
        {
            var line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n')
            {
                if (b != '\r')
                {
                    line.Append((char)b);
                }
            }
            return line.ToString();
        }

        private static void WriteAscii(Stream stream, string text)
        {
            byte[] data = Encoding.ASCII.GetBytes(text);
            stream.Write(data, 0, data.Length);
        }

        /// <summary>One whole message from the client (masked frames joined); null when the socket ends.</summary>
        private static byte[] ReadMessage(Stream stream, out int opcode)
        {
            opcode = 0;
            var message = new MemoryStream();
            while (true)
            {
                byte[] head = ReadExactly(stream, 2);
                if (head == null)
                {
                    return null;
                }
                if ((head[0] & 0x0F) != 0)
                {
                    opcode = head[0] & 0x0F;
                }
                long length = head[1] & 0x7F;
                if (length >= 126)
                {
                    byte[] extended = ReadExactly(stream, length == 126 ? 2 : 8);
                    length = 0;
                    foreach (byte b in extended)
                    {
                        length = (length << 8) | b;
                    }
                }
                byte[] mask = (head[1] & 0x80) != 0 ? ReadExactly(stream, 4) : null;
                byte[] payload = ReadExactly(stream, (int)length);
                if (payload == null)
                {
                    return null;
                }
                for (int i = 0; mask != null && i < payload.Length; i++)
                {
                    payload[i] ^= mask[i % 4];
                }
                message.Write(payload, 0, payload.Length);
                if ((head[0] & 0x80) != 0)
                {
                    return message.ToArray();
                }
            }
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            var data = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(data, read, count - read);
                if (n <= 0)
                {
                    return null;
                }
                read += n;
            }
            return data;
        }

        /// <summary>Sends a text message (the answers and events are JSON).</summary>
        private static void Send(Stream stream, byte[] payload)
        {
            var frame = new MemoryStream();
            frame.WriteByte(0x81);
            if (payload.Length < 126)
            {
                frame.WriteByte((byte)payload.Length);
            }
            else if (payload.Length <= ushort.MaxValue)
            {
                frame.WriteByte(126);
                frame.WriteByte((byte)(payload.Length >> 8));
                frame.WriteByte((byte)payload.Length);
            }
            else
            {
                frame.WriteByte(127);
                for (int shift = 56; shift >= 0; shift -= 8)
                {
                    frame.WriteByte((byte)((long)payload.Length >> shift));
                }
            }
            frame.Write(payload, 0, payload.Length);
            lock (stream)
            {
                stream.Write(frame.ToArray(), 0, (int)frame.Length);
            }
        }
    }
}
