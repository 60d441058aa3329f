/*
 * Handles a websocket command that adds a camera to the video analytics configuration and removes
 * it again when the processor is released. Processing runs only when the video server provider
 * reports a client role. It then asks the remote analytics provider to test the connection, using
 * the connection's auth info. If either check fails, it sends a failed response and closes the
 * socket. On success it registers the camera, remembers its id and replies with success.
 */
using Gardalor.ClientServer.WebSockets;
using Gardalor.Network.WebSockets.Dto;
using Gardalor.VideoAnalyticsServer;
using System;
using System.Linq;
using System.Net.WebSockets;
using System.Threading.Tasks;

namespace Gardalor.Network.WebSockets.Dto{
    [CommandProcessor(CommandType.CreateVideoAnalyticsServerCamera)]
    internal class CreateVideoAnalyticsServerCameraCommandProcessor: BaseCommandProcessor<CreateVideoAnalyticsServerCameraCommand>{
        private readonly IRemoteVideoAnalyticsServerProvider _remoteVideoAnalyticsServerProvider;

        private readonly VideoServerProvider _videoServerProvider;

        private readonly IVideoAnalyticsCameraService _videoAnalyticsCommonConfigEditor;
        /// <summary>
        /// Guid.Empty means no camera is registered yet. The id is set only after
        /// RegisterCameraAsync returns, so a failed registration is never unregistered on release.
        /// </summary>
        private Guid _createdCameraId = Guid.Empty;

        public CreateVideoAnalyticsServerCameraCommandProcessor(
            IConnectionController connectionController, ICommandResponseFactory commandResponseFactory, IRemoteVideoAnalyticsServerProvider remoteVideoAnalyticsServerProvider, VideoServerProvider videoServerProvider, IVideoAnalyticsCameraService videoAnalyticsCommonConfigEditor)
            : base(connectionController, commandResponseFactory){
            _remoteVideoAnalyticsServerProvider = remoteVideoAnalyticsServerProvider;
            _videoServerProvider = videoServerProvider;
            _videoAnalyticsCommonConfigEditor = videoAnalyticsCommonConfigEditor;
        }

        protected override async Task ProcessCommandAsync(CreateVideoAnalyticsServerCameraCommand command){
           
            try{
                if (!_videoServerProvider.IsClient()){
                    // DropConnectionAsync sends the failed response before it closes the socket,
                    // so the client receives the reason first.
                    await DropConnectionAsync("Attempt to create camera on archive server", WebSocketCloseStatus.InvalidMessageType, command);
                    return;
                }
                var authInfo = ConnectionController.GetClientAuthInfo();
                if (!await TryAuthorizeAtBalancerServerAsync(command.CameraInfo, authInfo))
                {
                    await DropConnectionAsync("Access denied", WebSocketCloseStatus.PolicyViolation, command);
                    return;
                }
                // The id is read before registering but stored afterwards. If the success response
                // then fails to send, the camera stays recorded, and ReleaseAsync still removes
                // it.
                var createdCameraId = command.CameraInfo.CameraId;
                await _videoAnalyticsCommonConfigEditor.RegisterCameraAsync(command.CameraInfo);
                _createdCameraId = createdCameraId;

                var response = CommandResponseFactory.CreateSucceededCommandResponse(command);
                await ConnectionController.SendCommandResponse(response);
            }
            catch (Exception exc){
                // Exceptions from authorization, registration or sending land here. These produce
                // a failed response carrying exc.Message, but the connection stays open.
                AppLogger.Log.LogException(exc, "Error adding cameras to an analytics server.(F1DF3CB6-6700-4D2F-8071-6B753AEA38F2)");
                var response = CommandResponseFactory.CreateFailedCommandResponse(exc.Message, command);
                await ConnectionController.SendCommandResponse(response);
            }
            
        }

        public override async Task ReleaseAsync(){
            if (_videoServerProvider.IsClient()){
                // ReleaseAsync does nothing unless a registration completed in this processor.
                if(_createdCameraId != Guid.Empty){
                    await _videoAnalyticsCommonConfigEditor.UnregisterCameraAsync(_createdCameraId);
                }
            }

        }

        private async Task DropConnectionAsync(string message, WebSocketCloseStatus status, BaseClientCommand command){
            var response = CommandResponseFactory.CreateFailedCommandResponse(message, command.CommandType);
            AppLogger.Log.LogError(message);
            await ConnectionController.SendCommandResponse(response);
            await ConnectionController.CloseConnectionAsync(status, message);
        }

        private async Task<bool> TryAuthorizeAtBalancerServerAsync(AnalyticsCameraInfo analyticsCameraInfo, AuthInfo authInfo)
        { 
            // Analyst ids come from the keys of AnalystsSettings, so two configured analysts give
            // a two-item list.
            var request = new AddCameraToAnalyticsServerRequest{
                CameraId = analyticsCameraInfo.CameraId,
                AnalystIds = analyticsCameraInfo.AnalystsSettings.Keys.ToList()
            };
            return await _remoteVideoAnalyticsServerProvider.TestAnalyticsConnectionAsync(request, authInfo);
        }

    }
}
