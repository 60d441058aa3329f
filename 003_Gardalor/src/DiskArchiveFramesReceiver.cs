using System.Linq;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Util;

/// <summary>
/// Plays a channel's archive from the disk archive (ArchiveDriveSource) forward from the receiver's
/// start time, one frame at a time (sound only when asked for; only up to the first video frame when one video frame is
/// asked for), then tells the end.
/// </summary>
public class DiskArchiveFramesReceiver : ArchiveFramesReceiverBase
{
    private readonly ArchiveDriveSource _archive;

    public DiskArchiveFramesReceiver(ArchiveFramesReceiverParams receiverParams, FramesDistributor framesDistributor, int maxBufferedVideoFrames, ArchiveDriveSource archive)
        : base(receiverParams, framesDistributor, maxBufferedVideoFrames)
    {
        _archive = archive;
    }

    protected override void ArchiveDownloadFramesWorkFunc(ThreadArgs threadArgs)
    {
        var receiverParams = (ArchiveFramesReceiverParams)threadArgs.Parameter;
        try
        {
            foreach (RawFrameWrapper frame in _archive.ReadFrames(receiverParams.ChannelId, receiverParams.VideoLink.timestmp, receiverParams.SoundLink != null))
            {
                if (!threadArgs.IsNotCanceled || IsFramesEnough)
                {
                    return;
                }
                using (var frames = new FrameWithRequestId(receiverParams.SessionId, frame.FrameType, new FrameRef(new[] { frame }, receiverParams.ChannelId),
                    new FrameLink(receiverParams.ChannelId, frame.TimeStamp, null), null))
                {
                    FrameQueue.NotifyDownloadFramesEnd(frames);
                }
                if (receiverParams.OneVideoFrameOnly && frame.IsVideoFrame())
                {
                    break;
                }
            }
            FrameQueue.NotifyDownloadFramesEnd(new FrameWithRequestId(receiverParams.SessionId, FrameTypes.Video, null, null, true));
        }
        finally
        {
            FrameQueue.Disconnected(true);
        }
    }
}
