// Stands in for the video-analytics server, another server of the system that analyses the cameras
// bound to it; it can't be had here. It listens on 127.0.0.1 for the web socket of the servers whose
// cameras it analyses (ws://127.0.0.1:<port>/ws, HTTP basic authorization with the system account's
// login and password) and answers each command with its RequestId (Ok). A SubscribeEvents command
// subscribes the connection to the camera it names; binary messages are the camera's frames and are
// counted. It analyses nothing itself: RaiseEvent raises an event on every subscribed camera, sent as
// the analytics server sends its events (ProcessCoreEvent, the event in a SuccessResponse, JSON with
// type names). The web socket is the OwinWebSocketHost stand-in's listener's.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.WebSockets;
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
using Stubs.OwinWebSocketHost;

namespace Stubs.VideoAnalyticsServer
{
    public sealed class VideoAnalyticsServerStandIn : IDisposable
    {
        private static readonly JsonSerializerSettings EventSettings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Objects,
            Binder = new TypeNameAssemblyExcludingSerializationBinder()
        };

        private readonly WebSocketListener _listener;
        private readonly List<Tuple<WebSocket, Guid>> _subscriptions = new List<Tuple<WebSocket, Guid>>();
        private int _framesReceived;

        public VideoAnalyticsServerStandIn(int port, string login, string password)
        {
            string authorization = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(login + ":" + password));
            _listener = new WebSocketListener("127.0.0.1", port, "/ws", ServeAsync,
                headers => headers.TryGetValue("Authorization", out string value) && value == authorization);
            _listener.Start();
        }

        public int Port
        {
            get { return _listener.Port; }
        }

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
            List<Tuple<WebSocket, Guid>> subscriptions;
            lock (_subscriptions)
            {
                subscriptions = new List<Tuple<WebSocket, Guid>>(_subscriptions);
            }
            int sent = 0;
            foreach (Tuple<WebSocket, Guid> subscription in subscriptions)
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
                catch (Exception ex) when (ex is IOException || ex is WebSocketException || ex is ObjectDisposedException)
                {
                }
            }
            return sent;
        }

        public void Dispose()
        {
            _listener.Dispose();
        }

        private async Task ServeAsync(WebSocket socket, IReadOnlyDictionary<string, string> headers, IPEndPoint client)
        {
            try
            {
                await Receive(socket);
            }
            catch (Exception ex) when (ex is IOException || ex is WebSocketException)
            {
            }
            finally
            {
                lock (_subscriptions)
                {
                    _subscriptions.RemoveAll(subscription => subscription.Item1 == socket);
                }
            }
        }

        private async Task Receive(WebSocket socket)
        {
            Tuple<WebSocketMessageType, byte[]> message;
            while ((message = await WebSocketListener.ReceiveMessageAsync(socket)) != null)
            {
                if (message.Item1 == WebSocketMessageType.Binary)
                {
                    // Frames are counted.
                    Interlocked.Increment(ref _framesReceived);
                    continue;
                }
                string json = Encoding.UTF8.GetString(message.Item2);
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
                        _subscriptions.Add(Tuple.Create(socket, Guid.Parse((string)command["SubscribeEventsParams"]["CameraId"])));
                    }
                }
                Send(socket, Response(Guid.Parse(command.Value<string>("RequestId")), commandType, null));
            }
        }

        private static byte[] Response(Guid requestId, CommandType commandType, byte[] data)
        {
            var response = new CommandResponse { RequestId = requestId, CommandType = commandType, MessageCode = MessageCode.Ok, Data = data };
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(response));
        }

        /// <summary>Sends a text message (the answers and events are JSON).</summary>
        private static void Send(WebSocket socket, byte[] payload)
        {
            lock (socket)
            {
                socket.SendAsync(new ArraySegment<byte>(payload), WebSocketMessageType.Text, true, CancellationToken.None).GetAwaiter().GetResult();
            }
        }
    }
}
