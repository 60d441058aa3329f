// Stands in for the archive episodes agent, a service that runs beside the server and downloads
// episodes from the archive service; it can't be had here. It listens on 127.0.0.1 for the server's
// web socket (ws://127.0.0.1:<port>/ws, HTTP basic authorization with the archive service's
// credentials) and serves the episodes of a folder: {folder}/{episode id}.frames, the frames one after
// another, each a 32-bit length and the frame as FrameMessageCodec writes it. Each command gets an
// answer with its RequestId; a download start sends the episode's frames, tagged with the download id,
// then ArchiveEpisodeDownloadEndedOrCancelled with EndOfFragment (FragmentNotFound without a file).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ArchiveEpisodes;
using Gardalor.ClientServer.WebSockets;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Stubs.ArchiveEpisodesAgent
{
    public sealed class ArchiveEpisodesAgentStub : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly string _folder;
        private readonly string _authorization;

        public ArchiveEpisodesAgentStub(int port, string folder, string login, string password)
        {
            _folder = folder;
            _authorization = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(login + ":" + password));
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            Task.Run(AcceptAsync);
        }

        public int Port { get; }

        /// <summary>The commands the server sent, as JSON.</summary>
        public List<string> Commands { get; } = new List<string>();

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
                if (!Handshake(stream))
                {
                    return;
                }
                var sendLock = new object();
                while (true)
                {
                    int opcode;
                    byte[] payload = ReadFrame(stream, out opcode);
                    if (payload == null || opcode == 8)
                    {
                        return;
                    }
                    if (opcode == 1)
                    {
                        string json = Encoding.UTF8.GetString(payload);
                        lock (Commands)
                        {
                            Commands.Add(json);
                        }
                        Answer(stream, sendLock, JObject.Parse(json));
                    }
                }
            }
        }

        private void Answer(Stream stream, object sendLock, JObject command)
        {
            var commandType = (CommandType)command.Value<int>("CommandType");
            Send(stream, sendLock, 2, Response(command.Value<string>("RequestId"), commandType, MessageCode.Ok, null));
            if (commandType != CommandType.ArchiveEpisodeDownload
                || command.Value<int>("MessageCode") != (int)ArchiveEpisodeDownloadMessageCode.Start)
            {
                return;
            }
            var downloadId = Guid.Parse(command.Value<string>("DownloadId"));
            string file = Path.Combine(_folder, command.Value<long>("EpisodeId") + ".frames");
            ArchiveEpisodeDownloadStatus status = ArchiveEpisodeDownloadStatus.FragmentNotFound;
            if (File.Exists(file))
            {
                using (var reader = new BinaryReader(File.OpenRead(file)))
                {
                    while (reader.BaseStream.Position < reader.BaseStream.Length)
                    {
                        var frame = FrameMessageCodec.Deserialize(reader.ReadBytes(reader.ReadInt32())).Item2;
                        Send(stream, sendLock, 2, FrameMessageCodec.Serialize(frame, downloadId));
                    }
                }
                status = ArchiveEpisodeDownloadStatus.EndOfFragment;
            }
            string result = JsonConvert.SerializeObject(new { DownloadId = downloadId, ArchiveEpisodeDownloadStatus = status });
            Send(stream, sendLock, 2, Response(Guid.NewGuid().ToString(), CommandType.ArchiveEpisodeDownload,
                MessageCode.ArchiveEpisodeDownloadEndedOrCancelled, Encoding.UTF8.GetBytes(result)));
        }

        private static byte[] Response(string requestId, CommandType commandType, MessageCode messageCode, byte[] data)
        {
            var response = new CommandResponse { RequestId = Guid.Parse(requestId), CommandType = commandType, MessageCode = messageCode, Data = data };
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
                WriteText(stream, "HTTP/1.1 401 Unauthorized\r\nContent-Length: 0\r\n\r\n");
                return false;
            }
            string accept;
            using (SHA1 sha1 = SHA1.Create())
            {
                accept = Convert.ToBase64String(sha1.ComputeHash(Encoding.ASCII.GetBytes(headers["Sec-WebSocket-Key"] + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
            }
            WriteText(stream, "HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n");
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

        private static void WriteText(Stream stream, string text)
        {
            byte[] data = Encoding.ASCII.GetBytes(text);
            stream.Write(data, 0, data.Length);
        }

        /// <summary>One whole message from the client (masked frames, joined across continuations); null when the socket ends.</summary>
        private static byte[] ReadFrame(Stream stream, out int opcode)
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
                if (length == 126)
                {
                    byte[] extended = ReadExactly(stream, 2);
                    length = (extended[0] << 8) | extended[1];
                }
                else if (length == 127)
                {
                    byte[] extended = ReadExactly(stream, 8);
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

        private static void Send(Stream stream, object sendLock, int opcode, byte[] payload)
        {
            var frame = new MemoryStream();
            frame.WriteByte((byte)(0x80 | opcode));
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
            lock (sendLock)
            {
                stream.Write(frame.ToArray(), 0, (int)frame.Length);
            }
        }
    }
}
