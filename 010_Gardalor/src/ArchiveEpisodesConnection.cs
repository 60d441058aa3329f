/*
 * Wraps one WebSocket connection to the archive episodes agent and uses it to upload or download
 * archive episode frames. The connection is built in the constructor but started lazily by the
 * first upload or download, and later calls reuse it while IsConnected holds. The injected frame
 * provider creates the actual transfer objects and gets the shared connection on each call.
 * Exceptions raised while connecting or transferring are logged and turned into failure statuses
 * rather than thrown.
 */
using System;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ArchiveEpisodes;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.Config.Services;

public class ArchiveEpisodesConnection : IDisposable, IArchiveUploadConnection
{
    private readonly IArchiveFrameProvider _loadersFactory;
    private readonly WebSocketConnection _connection;
    private readonly IMcLogger _logger = LoggerFactory.CreateLogger("ArchiveEpisodesAgentConnection");
    
    public ArchiveEpisodesConnection(
        Uri archiveEpisodesAgentWebSocketUrl,
        Uri archiveServiceUrl,
        BasicAuthorizationCredentials credentials,
        IArchiveFrameProvider loadersFactory,
        ServersUrlAvailabilityMonitor serversUrlAvailabilityMonitor)
    {
        _loadersFactory = loadersFactory;

        var serverUrls = new ServerUrls(archiveEpisodesAgentWebSocketUrl.ToString());
        var authInfo = new AuthInfo{UserName = credentials.Login, Password = credentials.Password};
        var clientParams = new ArchiveEpisodesAgentWebSocketClientParams(serverUrls, authInfo);
        // The archive service address reaches the agent only as the ArchiveServiceUrl extra
        // parameter; the WebSocket URL itself points at the agent.
        clientParams.ExtraParameters["ArchiveServiceUrl"] = archiveServiceUrl.ToString();

        _connection = new WebSocketConnection(clientParams, serversUrlAvailabilityMonitor);
    }

    /// <remarks>При необходимости устанавливает соединение.</remarks>
    private async Task<bool> _EnsureConnectionAsync()
    {
        if (_connection.IsConnected)
            return true;

        // A failure from StartAsync is not handled here and reaches the catch block of the calling
        // method.
        await _connection.StartAsync();
        return true;
    }

    public async Task<ArchiveEpisodeUploadStatus> UploadEpisodeAsync(
        long episodeId, IArchiveFrameEnumerator uploadRequest, CancellationToken cancellationToken)
    {
        try
        {
            if (!await _EnsureConnectionAsync())
                return ArchiveEpisodeUploadStatus.ConnectionLost;

            // The uploader is disposed once UploadAsync completes or throws, so each call gets a
            // fresh uploader over the same connection.
            using (var uploader = _loadersFactory.GetArchiveFrame(_connection, episodeId, uploadRequest))
                return await uploader.UploadAsync(cancellationToken);
        }
        catch (Exception e)
        {
            _logger.LogException(e, "Error while maintaining an archive episode through an archive agent");
            return ArchiveEpisodeUploadStatus.Fatal;
        }
    }

    public async Task<IArchiveDownloadTracker> ReceiveFramesAsync(
        long episodeId, ArchiveFramesReceiverParams recvParams,
        int frameCount, CancellationToken cancellationToken)
    {
        try
        {
            if (!await _EnsureConnectionAsync())
                return new EpisodeDownloadStatusAdapter(ArchiveEpisodeDownloadStatus.ConnectionLost);

            // Start a new download session.
            var task = _loadersFactory.StartArchiveFramesDownload(_connection, recvParams,
                frameCount, episodeId);
            // Unlike the uploader, the downloader is returned undisposed after starting, so the
            // caller owns it and follows the download through it.
            await task.StartAsync(cancellationToken);

            return task;
        }
        catch (Exception e)
        {
            _logger.LogException(e, "Error when receiving an archive episode through an archive agent");
            // A failure here, including a failed connection start, yields a tracker that just
            // reports UnknownError.
            return new EpisodeDownloadStatusAdapter(ArchiveEpisodeDownloadStatus.UnknownError);
        }
    }

    public void Dispose()
    {
        _connection?.Dispose();
    }
}
