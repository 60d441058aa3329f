/*
 * Declares the contracts for moving archived video episodes. One service reports an episode's
 * upload status and starts a frame download that returns a tracker. An upload queue hands out a
 * frame enumerator for an episode. A frame provider binds either that enumerator or the download
 * parameters to a web socket connection under a request id. The enumerator is disposable, so
 * whoever obtains it must dispose it after reading CurrentFrame between awaited MoveNextAsync
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ArchiveEpisodes;
using Gardalor.Archiving;
using Gardalor.RealTimeFrameProviding;

public interface IArchiveEpisodeService : IService {
    Task<ArchiveEpisodeUploadStatus> GetEpisodeUploadStatusAsync(ArchiveEpisodeInfo episodeInfo, CancellationToken cancellationToken);
    /// <summary>
    /// The caller supplies requestId along with a frame limit, and the same id is passed to the
    /// provider's methods with a connection.
    /// </summary>
    Task<IArchiveDownloadTracker> DownloadArchiveFramesAsync(ArchiveFramesReceiverParams receiverParams, int maxFramesCount, long requestId, CancellationToken cancellationToken);
}

internal interface IEpisodeUploadQueue : IService {
    IArchiveFrameEnumerator GetEpisodeFrames(ArchiveEpisodeInfo episodeInfo, CancellationToken cancellationToken);
}

public interface IArchiveFrameProvider {
    ArchiveEpisodeUploader GetArchiveFrame(WebSocketConnection connection, long requestId, IArchiveFrameEnumerator frameEnumerator);
    ArchiveEpisodeDownloader StartArchiveFramesDownload(WebSocketConnection connection, ArchiveFramesReceiverParams receiverParams, int maxFramesCount, long requestId);
}

public interface IArchiveFrameEnumerator : IDisposable {
    RawFrameWrapper CurrentFrame { get; }
    Task<bool> MoveNextAsync();
}

public interface IArchiveDownloadTracker {
    Task<ArchiveEpisodeDownloadStatus> GetDownloadStatusAsync();
    /// <summary>
    /// The status the last GetDownloadStatusAsync left, and the frame it took.
    /// </summary>
    ArchiveEpisodeDownloadStatus Status { get; }
    object CurrentFrame { get; }
}
