// Stands in for the archive episodes agent, a service that runs beside the server and downloads
// episodes from the archive service; it can't be had here. It listens on 127.0.0.1 for the server's
// web socket (ws://127.0.0.1:<port>/ws, HTTP basic authorization with the archive service's
// credentials) and serves the episodes of a folder: {folder}/{episode id}.frames, the frames one after
// another, each a 32-bit length and the frame as FrameMessageCodec writes it. Each command gets an
// answer with its RequestId; a download start sends the episode's frames, tagged with the download id,
// then ArchiveEpisodeDownloadEndedOrCancelled with EndOfFragment (FragmentNotFound without a file).
// The web socket is the OwinWebSocketHost stand-in's listener's.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ArchiveEpisodes;
using Gardalor.ClientServer.WebSockets;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Stubs.OwinWebSocketHost;

namespace Stubs.ArchiveEpisodesAgent
{
    public sealed class ArchiveEpisodesAgentStub : IDisposable
    {
        private readonly WebSocketListener _listener;
        private readonly string _folder;

        public ArchiveEpisodesAgentStub(int port, string folder, string login, string password)
        {
            _folder = folder;
            string authorization = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(login + ":" + password));
            _listener = new WebSocketListener("127.0.0.1", port, "/ws", ServeAsync,
                headers => headers.TryGetValue("Authorization", out string value) && value == authorization);
            _listener.Start();
        }

        public int Port
        {
            get { return _listener.Port; }
        }

        /// <summary>The commands the server sent, as JSON.</summary>
        public List<string> Commands { get; } = new List<string>();

        public void Dispose()
        {
            _listener.Dispose();
        }

        private async Task ServeAsync(WebSocket socket, IReadOnlyDictionary<string, string> headers, IPEndPoint client)
        {
            Tuple<WebSocketMessageType, byte[]> message;
            while ((message = await WebSocketListener.ReceiveMessageAsync(socket)) != null)
            {
                if (message.Item1 == WebSocketMessageType.Text)
                {
                    string json = Encoding.UTF8.GetString(message.Item2);
                    lock (Commands)
                    {
                        Commands.Add(json);
                    }
                    Answer(socket, JObject.Parse(json));
                }
            }
        }

        private void Answer(WebSocket socket, JObject command)
        {
            var commandType = (CommandType)command.Value<int>("CommandType");
            Send(socket, Response(command.Value<string>("RequestId"), commandType, MessageCode.Ok, null));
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
                        Send(socket, FrameMessageCodec.Serialize(frame, downloadId));
                    }
                }
                status = ArchiveEpisodeDownloadStatus.EndOfFragment;
            }
            string result = JsonConvert.SerializeObject(new { DownloadId = downloadId, ArchiveEpisodeDownloadStatus = status });
            Send(socket, Response(Guid.NewGuid().ToString(), CommandType.ArchiveEpisodeDownload,
                MessageCode.ArchiveEpisodeDownloadEndedOrCancelled, Encoding.UTF8.GetBytes(result)));
        }

        private static byte[] Response(string requestId, CommandType commandType, MessageCode messageCode, byte[] data)
        {
            var response = new CommandResponse { RequestId = Guid.Parse(requestId), CommandType = commandType, MessageCode = messageCode, Data = data };
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(response));
        }

        private static void Send(WebSocket socket, byte[] payload)
        {
            lock (socket)
            {
                socket.SendAsync(new ArraySegment<byte>(payload), WebSocketMessageType.Binary, true, CancellationToken.None).GetAwaiter().GetResult();
            }
        }
    }
}
