/*
 * Creates archive episode connections and the uploaders and downloaders they use. CreateConnection
 * passes the factory itself as the frame provider, so each connection calls back here for
 * GetArchiveFrame and StartArchiveFramesDownload, sharing the monitor this factory was given.
 */
using System;
using Gardalor;
using Gardalor.ArchiveEpisodes;
using Gardalor.Archiving;

class ArchiveEpisodesConnectionFactory : IService, IArchiveConnectionFactory, IArchiveFrameProvider
{
    private readonly ServersUrlAvailabilityMonitor _serversUrlAvailabilityMonitor;

    public ArchiveEpisodesConnectionFactory(ServersUrlAvailabilityMonitor serversUrlAvailabilityMonitor)
    {
        _serversUrlAvailabilityMonitor = serversUrlAvailabilityMonitor;
    }

    public IArchiveUploadConnection CreateConnection(
        Uri archiveServiceUrl,
        Gardalor.Config.Services.BasicAuthorizationCredentials credentials)
    {
        // Every connection targets the local agent address; the given archive service URL is only
        // forwarded as a parameter.
        return new ArchiveEpisodesConnection(
            _GetLocalhostAddress(), archiveServiceUrl, credentials,
            this, _serversUrlAvailabilityMonitor);
    }

    public ArchiveEpisodeUploader GetArchiveFrame(
        WebSocketConnection connection, long episodeId, IArchiveFrameEnumerator uploadRequest) =>
        new ArchiveEpisodeUploader(connection, episodeId, uploadRequest);

    public ArchiveEpisodeDownloader StartArchiveFramesDownload(
        WebSocketConnection connection,
        ArchiveFramesReceiverParams recvParams,
        int frameCount, long episodeId) =>
        new ArchiveEpisodeDownloader(connection, episodeId, recvParams, frameCount);

    private Uri _GetLocalhostAddress()
    {
        var hostName = "localhost";
        // The port comes from the debug service parameters read at each call, not from the caller.
        var port = Gardalor.DebugParams.Instance.DebugServicesParams.ArchiveEpisodesAgentPort;
        return new Uri("ws://" + hostName + ":" + port + "/ws");
    }
}
