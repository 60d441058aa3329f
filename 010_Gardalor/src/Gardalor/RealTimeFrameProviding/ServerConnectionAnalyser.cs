/*
 * Streams frames from one camera channel to a remote video analytics server over a WebSocket
 * connection and relays the server's events back into the core event system. Starting attaches a
 * bounded frame queue to the channel, opens a connection through the connector, hooks the
 * connection's lifecycle events and starts it. Each connect cancels the previous sending loop,
 * subscribes to server events, announces the connection, then pumps queued frames to the server
 * until cancelled. A one-slot semaphore serializes start, stop and restart, and `_attached`
 * records whether a queue attachment and connection are live. When the client reports shutdown
 * completed, a full stop-then-run restart is launched in the background.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Gardalor.Config;
using Gardalor.ClientServer.WebSockets;
using Gardalor.Network.WebSockets.Dto;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Util;
using Gardalor.VideoAnalyticsServer;
using Newtonsoft.Json;
using Gardalor.ClientServer;
using Gardalor.IpDevices;
using Gardalor.Util.TaskUtility;

namespace Gardalor.RealTimeFrameProviding
{
    class ServerConnectionAnalyser : ICameraAnalyser
    {
        private readonly IVideoAnalyticsEventListener _videoAnalyticsServerEventsDistributor;
        private readonly CoreEventsDistributor _coreEventsDistributor;
        private readonly RealTimeCameraChannel _realTimeCameraChannel;
        private readonly IVideoAnalyticsConnector _videoAnalyticsServerConnectionFactory;
        /// <summary>
        /// Replaced on every run; during a restart the previous instance is stopped and disposed
        /// first.
        /// </summary>
        private WebSocketConnection _videoAnalyticsServerClient;
        /// <summary>
        /// Set at the start of a run and cleared by the first stop, so repeated stops do nothing
        /// and a restart is skipped once listening has been stopped.
        /// </summary>
        private bool _attached;
        /// <summary>
        /// Kept so the detach uses the same stream type the queue was attached with.
        /// </summary>
        private ChannelStreamTypes _sourceStreamType;
        /// <summary>
        /// Token for the current subscribe-and-send loop; recreated on each connect, cancelled and
        /// nulled on disconnect.
        /// </summary>
        private CancellationTokenSource _remoteCameraAnalyserCancellationTokenSource;
        /// <summary>
        /// Identifies this consumer to the channel, so detaching removes only this queue.
        /// </summary>
        private readonly Guid _consumerId = Guid.NewGuid();
        private readonly AsyncDataQueue<FrameRef> _framesQueue = new AsyncDataQueue<FrameRef>(50,false,false);
        /// <summary>
        /// Single slot, so start, stop and restart never run at the same time.
        /// </summary>
        private readonly SemaphoreSlim _restartInProcess = new SemaphoreSlim(1, 1);

        public ServerConnectionAnalyser(RealTimeCameraChannel realTimeCameraChannel, IVideoAnalyticsConnector videoAnalyticsServerConnectionFactory,
            IVideoAnalyticsEventListener videoAnalyticsServerEventsDistributor, CoreEventsDistributor coreEventsDistributor)
        {
            _realTimeCameraChannel = realTimeCameraChannel;
            _videoAnalyticsServerConnectionFactory = videoAnalyticsServerConnectionFactory;
            _videoAnalyticsServerEventsDistributor = videoAnalyticsServerEventsDistributor;
            _coreEventsDistributor = coreEventsDistributor;
        }

        private string DebugInfo
        {
            get
            {
                var channel = _realTimeCameraChannel.ChDef;
                // Null before the first connection, which leaves the server part of the message
                // empty.
                var serverInfo = _videoAnalyticsServerClient?.ServerAddresses;
                return $"[Camera: {channel.Name} ({channel.Id}), Videoanalytics server: {serverInfo}]";
            }
        }

        /// <summary>
        /// Failures are logged, not thrown; the slot is released in the inner finally before the
        /// log entry is written.
        /// </summary>
        public async Task StartListeningAsync()
        {
            try
            {
                try
                {
                    await _restartInProcess.WaitAsync();
                    await RunRemoteAnalyticsAsync();
                }
                finally
                {
                    _restartInProcess.Release();
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.LogException(ex, $"{DebugInfo} Error starting analytics on an analytics server.(8A0EDF45-1724-4994-94B5-D7D0B12B46BF)");
            }
        }

        /// <summary>
        /// Errors from stopping reach the caller. The disconnected event is still distributed, even
        /// when nothing was attached.
        /// </summary>
        public async Task StopListeningAsync()
        {
            try
            {
                await _restartInProcess.WaitAsync();
                await StopRemoteAnalyticsAsync();
            }
            finally
            {
                _restartInProcess.Release();

                var eventToDistribute = new VideoAnalyticsServerDisconnectedEvent();
                DistributeRawEvent(eventToDistribute);
            }
        }

        /// <summary>
        /// Needs a connection created by a prior start. This path does not take the semaphore. The
        /// response payload is read back through the binary serializer as an untyped object.
        /// </summary>
        public async Task<object> ProcessAnalystCommandAsync(Gardalor.RealTimeFrameProviding.PluginChannelCommand pluginCommand)
        {
            BaseClientCommand request = CommandFactory.ConstructExecutePluginCommand(pluginCommand);
            var response = await _videoAnalyticsServerClient.SendCommandAsync(request);

            using (var ms = new MemoryStream(response.GetData()))
            {
                return BinSerializer.DeserializeUsingOwnSerializationBinder<object>(ms);
            }
        }

        /// <summary>
        /// Launches the restart as a separate task, so this handler returns at once; the restart
        /// then waits for the semaphore itself.
        /// </summary>
        private void OnServerClientShutdownCompleted()
        {
            TaskLauncher.LaunchTask(RestartAnalyticsAsync, "Exception during task execution");
        }

        /// <summary>
        /// Callers hold the semaphore. `_attached` is set before the connection is created, so if
        /// creation throws, a later stop still detaches the queue.
        /// </summary>
        private async Task RunRemoteAnalyticsAsync()
        {
            var channel = _realTimeCameraChannel.ChDef;
            AppLogger.Instance.LogInfo($"{DebugInfo} Trying to run remote analytics by chamber");

            _attached = true;

            _sourceStreamType = channel.AnalyseStreamType.ToVideoChannelStreamType();

            _realTimeCameraChannel.AttachFrameQueue(_sourceStreamType, _consumerId, _framesQueue);

            _videoAnalyticsServerClient = await _videoAnalyticsServerConnectionFactory.CreateConnectionAsync(channel);

            // Handlers are attached before StartAsync, so events raised while starting reach them.
            _videoAnalyticsServerClient.ShutdownCompleted += OnServerClientShutdownCompleted;
            _videoAnalyticsServerClient.Connected += OnServerClientConnectionRestored;
            _videoAnalyticsServerClient.Disconnected += OnServerClientDisconnected;
            _videoAnalyticsServerClient.MessageReceived += OnServerClientCommandResponseReceived;
            _videoAnalyticsServerClient.ReconnectDelayMaxed += OnServerClientAnalyticsServerLost;
            await _videoAnalyticsServerClient.StartAsync();
        }

        private void OnServerClientConnectionRestored()
        {
            // Any earlier loop is cancelled before the new token exists, so only one loop sends
            // frames at a time.
            CancelRemoteCameraAnalyser();
            _remoteCameraAnalyserCancellationTokenSource = new CancellationTokenSource();
            TaskLauncher.LaunchTask(SubscribeEventsAsync, "Exception during task execution");
        }

        private void OnServerClientDisconnected()
        {
            // Only the sending loop stops; the frame queue stays attached to the channel.
            CancelRemoteCameraAnalyser();
            AppLogger.Instance.LogError(DebugInfo + " Lost Connection with Video Analytics Server ");
        }

        private void CancelRemoteCameraAnalyser()
        {
            // Cancel, dispose, then null; the null-conditional calls make a second call a no-op.
            _remoteCameraAnalyserCancellationTokenSource?.Cancel();
            _remoteCameraAnalyserCancellationTokenSource?.Dispose();
            _remoteCameraAnalyserCancellationTokenSource = null;
        }

        private async Task StopRemoteAnalyticsAsync()
        {
            if (!_attached)
                return;

            _attached = false;
            // The queue is detached before the client stops, and the client is disposed even if
            // StopAsync throws.
            _realTimeCameraChannel.DetachFrameQueue(_sourceStreamType, _consumerId);

            if (_videoAnalyticsServerClient != null)
            {
                try
                {
                    await _videoAnalyticsServerClient.StopAsync();
                }
                finally
                {
                    _videoAnalyticsServerClient.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs until the token is cancelled. Failures in one iteration, including send errors, are
        /// swallowed with a 10 ms pause so the loop keeps going; only the outer catch ends it.
        /// </summary>
        private async Task SendFramesAsync(CancellationToken cancellationToken)
        {
            try
            {
                while (!cancellationToken.IsCancellationRequested)
                {
                    try
                    {
                        byte[] cameraRefId;
                        // Each dequeue has its own 15-second limit. When no frame arrives in time
                        // the result is null, and the loop pauses 10 ms and tries again.
                        using (var timeOut = new CancellationTokenSource(15000))
                        {
                            cameraRefId = await DequeueFrameAsync(timeOut.Token);
                        }

                        if (cameraRefId == null)
                            await Task.Delay(10);
                        else
                            await _videoAnalyticsServerClient.SendBytesAsync(cameraRefId);
                    }
                    catch
                    {
                        await Task.Delay(10);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerFactory.LogException(ex, $"{DebugInfo} Error in the sending cycle to the video analytics server");
            }
        }

        /// <summary>
        /// Returns the frame serialized together with the channel id. Returns null when the queue
        /// yields null or the dequeue throws, for example on the timeout cancellation; the
        /// exception is only written to the console.
        /// </summary>
        private async Task<byte[]> DequeueFrameAsync(CancellationToken cancellationToken)
        {
            try
            {
                var channelId = _realTimeCameraChannel.ChannelId;

                // The frame reference is disposed once its bytes have been produced.
                using (var cameraRef = await _framesQueue.DequeueAsync(cancellationToken))
                {
                    if (cameraRef == null)
                        return null;

                    return FrameMessageCodec.Serialize(cameraRef.FrameWrapper, channelId);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }

            return null;
        }

        private void DistributeRawEvent(RawEvent rawEvent)
        {
            // Wraps the raw event as an event for this channel, with the core initiator and an
            // unspecified category.
            var ev = CoreEvent.CreateChannelEvent(_realTimeCameraChannel.ChannelId, rawEvent, InitiatorFactory.GetInitiator(SystemInitiatorTypes.Core), EventCategories.NonSpecified);
            _coreEventsDistributor.DistributeCoreEvent(ev);
        }

        private void OnServerClientCommandResponseReceived(CommandResponse clientCommand)
        {
            // Only ProcessCoreEvent messages carry events; every other message is ignored here.
            if (clientCommand.GetCommandType() != CommandType.ProcessCoreEvent)
                return;

            try
            {
                // The payload is UTF-8 JSON with embedded type names, resolved through the custom
                // binder and allowed to use non-public default constructors.
                string json = Encoding.UTF8.GetString(clientCommand.GetData());
                var settings = new JsonSerializerSettings
                {
                    ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
                    TypeNameHandling = TypeNameHandling.Objects,
                    Binder = new TypeNameAssemblyExcludingSerializationBinder(),
                };

                var successResponse = JsonConvert.DeserializeObject<SuccessResponse>(json, settings);
                // If the parameters are not EventResponseParams, or the event is not a
                // VideoAnalyticsServerEvent, null is passed to the listener.
                var videoAnalyticsServerEvent = (successResponse.SuccessParams as EventResponseParams)?.Event as VideoAnalyticsServerEvent;

                _videoAnalyticsServerEventsDistributor.OnServerEvent(videoAnalyticsServerEvent);
            }
            catch (Exception exception)
            {
                AppLogger.Instance.LogException(exception, $"{DebugInfo} Error when receiving an event from server video analytics");
            }
        }

        /// <summary>
        /// Handles ReconnectDelayMaxed by announcing the lost connection for this channel.
        /// </summary>
        private void OnServerClientAnalyticsServerLost()
        {
            var eventToDistribute = new VideoAnalyticsServerConnectionLostEvent(_realTimeCameraChannel.ChannelId);
            DistributeRawEvent(eventToDistribute);
        }

        private async Task RestartAnalyticsAsync()
        {
            try
            {
                await _restartInProcess.WaitAsync();

                // A stop that took the slot first has cleared `_attached`, so a shutdown that
                // follows it never reattaches.
                if (!_attached)
                    return;

                await StopRemoteAnalyticsAsync();
                await RunRemoteAnalyticsAsync();
            }
            catch (Exception exception)
            {
                AppLogger.Instance.LogException(exception, $"{DebugInfo} Failed to restart RemoteCameRaanalyser (3D913D92-9A1B-47AD-983F-A806A4995BD8)");
            }
            finally
            {
                // Released in finally, so a failed restart still frees the slot.
                _restartInProcess.Release();
            }
        }

        /// <summary>
        /// Subscription comes first, then the connected announcement, then the sending loop on this
        /// same task. All of them use the token created just before this task was launched.
        /// </summary>
        private async Task SubscribeEventsAsync()
        {
            await _videoAnalyticsServerConnectionFactory.SubscribeOnVideoAnalyticsServerEventsAsync(_videoAnalyticsServerClient, _realTimeCameraChannel.ChDef, _remoteCameraAnalyserCancellationTokenSource.Token);

            var eventToDistribute = new VideoAnalyticsServerConnectedEvent(_realTimeCameraChannel.ChannelId);
            DistributeRawEvent(eventToDistribute);

            await SendFramesAsync(_remoteCameraAnalyserCancellationTokenSource.Token);
        }
    }
}
