using System;
using Gardalor.Media;

/// <summary>Pictures of a channel's frames: the one at a time of its archive, and its latest.</summary>
internal interface IDecodingFrameProvider
{
    /// <summary>The first frame at or after the time (UTC) and its time; false when the archive has none.</summary>
    bool TryGetArchiveFrame(Guid channelId, DateTime time, out FrameSource frame, out DateTime frameTime);

    /// <summary>The channel's latest frame and its time (UTC); false when there is none.</summary>
    bool TryGetRealTimeFrame(Guid channelId, out FrameSource frame, out DateTime frameTime);
}
