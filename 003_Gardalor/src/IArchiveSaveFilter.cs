using System;
using Gardalor.Archiving.ExternalSync;
using Gardalor.RealTimeFrameProviding;

/// <summary>
/// Buffers frames before they are saved to the archive.
/// </summary>
internal interface IArchiveSaveFilter
{
    void ProcessFrameForArchiveSave(RawFrameWrapper frame);
    /// <summary>
    /// Returns through its bool whether frames are ready. The end-of-archive flag changes what is
    /// released.
    /// </summary>
    bool QueryFrameForArchiveSave(out RawFrameWrapper[] frames, bool sourceReachEndOfArchive);
    /// <summary>How far the download of the interval is, and from what time the source is asked.</summary>
    DownloadedState State { get; }
    DateTime RequestTime { get; }
}
