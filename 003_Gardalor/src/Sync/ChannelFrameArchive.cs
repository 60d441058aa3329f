using System;
using System.Linq;
using Gardalor.RealTimeFrameProviding;

/// <summary>
/// One channel of the disk archive as the target of its synchronisation: frames are recorded to it,
/// and the channel's last recorded frame is where synchronisation starts.
/// </summary>
internal class ChannelFrameArchive : IFrameArchive, IStartTimeSource
{
    private readonly ArchiveDriveSource _archive;
    private readonly Guid _channelId;

    public ChannelFrameArchive(ArchiveDriveSource archive, Guid channelId)
    {
        _archive = archive;
        _channelId = channelId;
    }

    public bool CanWrite() => !_archive.IsReadOnly && _archive.Volumes.Any();

    public void WriteFramesToArchive(RawFrameWrapper[] frames)
    {
        foreach (RawFrameWrapper frame in frames)
        {
            _archive.WriteFrame(_channelId, _archive.GetChannelName(_channelId), frame);
        }
        _archive.Flush();
    }

    public DateTime? FirstFrameTime()
    {
        return _archive.GetFiles().Select(file => file.Header.GetLastFrameDateTime(_channelId, Gardalor.Archiving.FrameTypes.Video)).Max();
    }
}
