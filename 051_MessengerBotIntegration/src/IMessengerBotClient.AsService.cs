/*
 * Contract for the messenger bot side. It covers sending frames, notifications, monitoring events,
 * heartbeats and config, handling server info, cancelling a session's channel, and disconnecting.
 */
using Gardalor;
using Gardalor.MessengerBotIntegration.DataTransferObject;
using System;
using System.Threading.Tasks;

internal interface IMessengerBotClient : IService
{
    Task SendFrameAsync(FrameWithSystemToken frame);
    Task HandleServerInfoAsync(ServerInfoResponse response);
    Task SendMonitoringEventAsync(SystemMonitoringEvent systemEvent);
    Task SendNotificationAsync(Notification notification);
    Task DisconnectAsync();
    Task SendHeartbeatAsync();
    Task CancelChannelAsync(Guid sessionId);
    Task<bool> TrySendConfigAsync(Gardalor.Config.CommonConfig configWithSystemToken);
}
