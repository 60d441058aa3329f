using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ArchiveEpisodes;
using Gardalor.Archiving;
using Gardalor.RealTimeFrameProviding;

/// <summary>
/// Archive episode queries; each call honours its cancellation token.
/// </summary>
public interface IArchiveEpisodeService : IService {
    Task<ArchiveEpisodeUploadStatus> GetEpisodeUploadStatusAsync(ArchiveEpisodeInfo episodeInfo, CancellationToken cancellationToken);
    /// <summary>
    /// maxFramesCount caps the frames sent for this request; requestId ties the returned tracker to
    /// the request.
    /// </summary>
    Task<IArchiveDownloadTracker> DownloadArchiveFramesAsync(ArchiveFramesReceiverParams receiverParams, int maxFramesCount, long requestId, CancellationToken cancellationToken);
}

internal interface IVideoFragmentSource {
    IEnumerable<VideoFragment> GetVideoFragments(Guid channelId, DateTime startTime, DateTime endTime);
}

/// <summary>
/// Reads archive records; it is disposable and must be disposed after reading.
/// </summary>
internal interface IArchiveRecordReader : IDisposable {
    uint GetRecordSize(ArchiveRecord record);
    ushort GetRecordChannel(ArchiveRecord record);
    /// <summary>
    /// Returns referenced byte buffers, at most count of them.
    /// </summary>
    ReferencedEnumerable<IReferencedBytes> ReadReferencedBytes(int count);
}

internal interface IEpisodeUploadQueue : IService {
    IArchiveFrameEnumerator GetEpisodeFrames(ArchiveEpisodeInfo episodeInfo, CancellationToken cancellationToken);
}

public interface IArchiveFrameProvider {
    ArchiveEpisodeUploader GetArchiveFrame(WebSocketConnection connection, long requestId, IArchiveFrameEnumerator frameEnumerator);
    ArchiveEpisodeDownloader StartArchiveFramesDownload(WebSocketConnection connection, ArchiveFramesReceiverParams receiverParams, int maxFramesCount, long requestId);
}

/// <summary>
/// Opens record sets and RTSP sources on a shared memory manager; disposable.
/// </summary>
internal interface IArchiveRecordStore : IDisposable {
    /// <summary>
    /// Null recordSize or recordChannel leaves that value unset.
    /// </summary>
    ArchiveRecordSet OpenRecordSet(IBytesMemoryManager memoryManager, RtspConnectionParameters connectionParameters, Guid channelId, uint? recordSize, ushort? recordChannel);
    RtspSource OpenRtspSource(IBytesMemoryManager memoryManager, RtspConnectionParameters connectionParameters, Guid channelId);
    IArchiveRecordReader ReadRecords(ArchiveRecordSet recordSet, ReadOnlyCollection<IMediaPacket> packets, IBytesMemoryManager memoryManager);
}

/// <summary>
/// Await MoveNextAsync and read CurrentFrame only while it returned true; dispose when done.
/// </summary>
public interface IArchiveFrameEnumerator : IDisposable {
    RawFrameWrapper CurrentFrame { get; }
    Task<bool> MoveNextAsync();
}

/// <summary>
/// Await the status to learn how the download ended.
/// </summary>
public interface IArchiveDownloadTracker {
    Task<ArchiveEpisodeDownloadStatus> GetDownloadStatusAsync();
}
