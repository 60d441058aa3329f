/*
 * Connects camera channels to a remote video analytics server. CreateConnectionAsync reads
 * superuser credentials from the common config and asks the server provider for that channel's
 * URLs. It then wraps both in a WebSocketConnection that shares the injected availability monitor.
 * SubscribeOnVideoAnalyticsServerEventsAsync hands an already connected connection to the base
 * class's retry loop and logs the outcome.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;


using NetworkWebSockets = Gardalor.Network.WebSockets;

/// <summary>
/// The service for subscribing cameras to a remote video analytics server.
/// </summary>
public class RemoteVideoAnalyticsSubscriber : VideoAnalyticsSubscriberBase, IVideoAnalyticsServerConnectionFactory
{
    private readonly ICommonConfigReader _commonConfigReader;
    private readonly IRemoteVideoAnalyticsServerProvider _remoteVideoAnalyticsServerProvider;

    /// <summary>
    /// Passed unchanged to every WebSocketConnection created here, so all connections share one
    /// monitor.
    /// </summary>
    private readonly ServersUrlAvailabilityMonitor _serversUrlAvailabilityMonitor;

    public RemoteVideoAnalyticsSubscriber(
        ICommonConfigReader commonConfigReader,
        IRemoteVideoAnalyticsServerProvider remoteVideoAnalyticsServerProvider,
        ServersUrlAvailabilityMonitor serversUrlAvailabilityMonitor)
    {
        _remoteVideoAnalyticsServerProvider = remoteVideoAnalyticsServerProvider;
        _commonConfigReader = commonConfigReader;
        _serversUrlAvailabilityMonitor = serversUrlAvailabilityMonitor;
    }

    /// <summary>
    /// Creates a websocket connection to the video analytics server.
    /// </summary>
    /// <param name="secChannel">The security channel.</param>
    /// <returns>The websocket connection.</returns>
    public override async Task<WebSocketConnection> CreateConnectionAsync(
        SecChannel secChannel)
    {
        // The credentials come from the common config and do not depend on the channel; the
        // channel is used only in the error message.
        AuthInfo authInfo = GetAuthInfo(secChannel);

        ServerUrls serverUrls = await _remoteVideoAnalyticsServerProvider
            .GetVideoAnalyticsServerUrlsAsync(secChannel, authInfo);

        return new WebSocketConnection(
            new ServerConnectionInfo(serverUrls, authInfo),
            _serversUrlAvailabilityMonitor);
    }

    /// <summary>
    /// Never throws to the caller. A connection that is not yet connected, or any other failure in
    /// the base loop, is caught and logged.
    /// </summary>
    public override async Task SubscribeOnVideoAnalyticsServerEventsAsync(
        WebSocketConnection webSocketConnection,
        SecChannel secChannel,
        CancellationToken cancellationToken)
    {
        try
        {
            await SubscribeCameraEventsAsync(
                webSocketConnection,
                secChannel.Id,
                cancellationToken);

            // Also reached when the token was cancelled before an Ok answer, because the base loop
            // then returns normally.
            AppLogger.Default.LogInfo($"[{secChannel.Name} ({secChannel.Id}), CB ={webSocketConnection.ServerAddresses}] "
                + "Remote Analytics for the Main Version Successfully launched on the camera ");
        }
        catch (Exception ex)
        {

            AppLogger.Default.LogException(ex, $"[{secChannel.Name} ({secChannel.Id}), CB ={webSocketConnection.ServerAddresses}] "
                + "Error on subscribing to video analytics server events.We try again");
        }
    }

    /// <summary>
    /// Wraps any failure to read the config or build the AuthInfo in a new Exception. That
    /// exception names the channel and keeps the original as the inner exception.
    /// </summary>
    private AuthInfo GetAuthInfo(SecChannel secChannel)
    {
        try
        {
            var config = _commonConfigReader.GetCommonConfig();
            return AuthInfo.CreateFromStrings(config.SuperUser, config.SuperPass);

        }
        catch (Exception exc)
        {
            throw new Exception($"[{secChannel.Name} ({secChannel.Id})] "
                + "Could not get the owner for the camera, or it is missing.", exc);
        }
    }
}
