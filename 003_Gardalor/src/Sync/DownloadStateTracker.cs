using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Archiving;
using Gardalor.Archiving.ExternalSync;
using Gardalor.RealTimeFrameProviding;

/// <summary>
/// Picks the frames of a gap to save: the source is asked from the last synchronised frame (or the
/// gap's start); frames are taken from the first key frame after that on, until the gap's end.
/// Frames are handed out in portions that end before the newest key frame (all of them at the gap's
/// end or the source's end). A frame older than the one before it is a time stamp loop.
/// </summary>
internal class DownloadStateTracker : IArchiveSaveFilter
{
    private readonly IArchiveInterval _interval;
    private readonly DateTime? _lastSyncedFrameTime;
    private readonly List<RawFrameWrapper> _frames = new List<RawFrameWrapper>();
    private DateTime? _lastFrameTime;

    public DownloadStateTracker(IArchiveInterval interval, DateTime? lastSyncedFrameTime)
    {
        _interval = interval;
        _lastSyncedFrameTime = lastSyncedFrameTime;
        bool resume = lastSyncedFrameTime.HasValue && lastSyncedFrameTime.Value > interval.Start;
        RequestTime = resume ? lastSyncedFrameTime.Value : interval.Start;
        State = resume && lastSyncedFrameTime.Value >= interval.End ? DownloadedState.Completed : DownloadedState.WaitFirstSuitableIFrame;
    }

    public DownloadedState State { get; private set; }

    /// <summary>The time the source is asked to play from.</summary>
    public DateTime RequestTime { get; }

    public void ProcessFrameForArchiveSave(RawFrameWrapper frame)
    {
        if (State == DownloadedState.Completed || State == DownloadedState.LoopErrorDetected)
        {
            return;
        }
        if (_lastFrameTime.HasValue && frame.TimeStamp < _lastFrameTime.Value)
        {
            State = DownloadedState.LoopErrorDetected;
            return;
        }
        _lastFrameTime = frame.TimeStamp;
        if (frame.TimeStamp > _interval.End)
        {
            State = DownloadedState.Completed;
            return;
        }
        if (frame.TimeStamp < RequestTime || (_lastSyncedFrameTime.HasValue && frame.TimeStamp <= _lastSyncedFrameTime.Value))
        {
            return;
        }
        if (State == DownloadedState.WaitFirstSuitableIFrame)
        {
            if (!frame.IsVideoFrame() || frame.IsDependentFrame())
            {
                return;
            }
            State = DownloadedState.Processed;
        }
        _frames.Add(frame);
    }

    public bool QueryFrameForArchiveSave(out RawFrameWrapper[] frames, bool sourceReachEndOfArchive)
    {
        int count;
        if (State == DownloadedState.Completed || sourceReachEndOfArchive)
        {
            count = _frames.Count;
            if (sourceReachEndOfArchive && State == DownloadedState.Processed)
            {
                State = DownloadedState.Completed;
            }
        }
        else
        {
            count = _frames.FindLastIndex(frame => frame.IsVideoFrame() && !frame.IsDependentFrame());
        }
        frames = _frames.Take(Math.Max(count, 0)).ToArray();
        _frames.RemoveRange(0, frames.Length);
        return frames.Length > 0;
    }
}
