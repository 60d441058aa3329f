using System;
using System.Linq;
using Gardalor;
using Gardalor.Media;
using Gardalor.RealTimeFrameProviding;

/// <summary>
/// A channel's frames from the server's disk archive (ServerArchive), whose video frames are picture
/// files (JPEG); the latest frame is the last one recorded.
/// </summary>
internal class ArchiveDecodingFrameProvider : IService, IDecodingFrameProvider
{
    private readonly ServerArchive _serverArchive;

    public ArchiveDecodingFrameProvider(ServerArchive serverArchive)
    {
        _serverArchive = serverArchive;
    }

    public bool TryGetArchiveFrame(Guid channelId, DateTime time, out FrameSource frame, out DateTime frameTime)
    {
        return TryGet(_serverArchive.Archive?.ReadFrames(channelId, time, false).FirstOrDefault(), out frame, out frameTime);
    }

    public bool TryGetRealTimeFrame(Guid channelId, out FrameSource frame, out DateTime frameTime)
    {
        return TryGet(_serverArchive.Archive?.ReadFrames(channelId, DateTime.MinValue, false).LastOrDefault(), out frame, out frameTime);
    }

    private static bool TryGet(RawFrameWrapper recorded, out FrameSource frame, out DateTime frameTime)
    {
        frame = recorded == null ? null : new FrameSource(recorded.Data);
        frameTime = recorded?.TimeStamp ?? default(DateTime);
        return recorded != null;
    }
}
