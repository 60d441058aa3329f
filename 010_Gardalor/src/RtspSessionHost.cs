/*
 * Wires the RTSP streaming service together. One channel provider, built from the configuration
 * readers and the authorizator, is shared by the frame receiver, the authorizer and the stream
 * session, and the port and timeout go to both the receiver and the session. Start and Dispose are
 * forwarded to the session, and Dispose also releases the frame receiver.
 */
using System;
using System.Threading;
using System.Net.Sockets;
using Gardalor.Config;
using Gardalor.ConfigProviding;

/// <summary>
/// Provide dependencies by contructor injection.
/// </summary>
public class RtspSessionHost : IDisposable
{
    private readonly RtspStreamSession rtspServer;
    private readonly IArchiveRecordStore archiveFramesProvider;

    /// <param name="timeoutMs">Timeout in sockets receiving/sending in milliseconds.</param>
    /// <exception cref="System.ArgumentNullException">Thrown when a required argument is null.</exception>
    public RtspSessionHost(ArchiveFramesReceiverFactory archiveFramesReceiverFabric,
        FrameDecodingService frameDecodingService, IAuthorizator authorizator,
        IChannelsConfigReader channelsConfigReader, bool isMjpegAllowed, IServersConfigReader serversConfigReader,
        bool isDortevikIntegrationEnabled, Guid currentServerId,
        int tcpPort = 554,
        int timeoutMs = 60000)
    {
        // Only these two arguments are checked here; the others are passed on as given.
        if (archiveFramesReceiverFabric == null)
        {
            throw new ArgumentNullException(nameof(archiveFramesReceiverFabric));
        }

        if (frameDecodingService == null)
        {
            throw new ArgumentNullException(nameof(frameDecodingService));
        }

        var channelProvider = new ServerChannelProvider(isMjpegAllowed, authorizator, channelsConfigReader,
            serversConfigReader, isDortevikIntegrationEnabled, tcpPort, currentServerId);
        archiveFramesProvider = new RtspFrameReceiver(timeoutMs,
            channelProvider, archiveFramesReceiverFabric, frameDecodingService);

        var authorizer = new RtspAuthorizer(channelProvider);
        var fragmentProvider = new ArchiveFragmentProvider();
        rtspServer = new RtspStreamSession(
            archiveFramesProvider, fragmentProvider,
            authorizer, channelProvider, tcpPort, timeoutMs);
    }

    public void Dispose()
    {
        // The session is disposed first, before the frame receiver it was constructed with.
        rtspServer.Dispose();
        archiveFramesProvider.Dispose();
    }

    public void Start()
    {
        rtspServer.Start();
    }
}
