using ArchiveChannel;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Util;

namespace ArchiveChannelSDK
{
    /// <summary>
    /// Plays a channel of the archive the player opened, of the archive type chosen, forward from the
    /// receiver's start time (sound only when asked for), then tells the end.
    /// </summary>
    public class LocalArchFramesReceiver : ArchiveFramesReceiverBase
    {
        private readonly ArchiveChannelPlayer _player;
        private readonly ArchiveChannelType _channelType;

        public LocalArchFramesReceiver(ArchiveFramesReceiverParams receiverParams, FramesDistributor framesDistributor, int maxBufferedVideoFrames,
            ArchiveChannelPlayer player, ArchiveChannelType channelType)
            : base(receiverParams, framesDistributor, maxBufferedVideoFrames)
        {
            _player = player;
            _channelType = channelType;
        }

        protected override void ArchiveDownloadFramesWorkFunc(ThreadArgs threadArgs)
        {
            var receiverParams = (ArchiveFramesReceiverParams)threadArgs.Parameter;
            try
            {
                foreach (RawFrameWrapper frame in _player.Play(receiverParams.ChannelId, _channelType, receiverParams.VideoLink.timestmp, receiverParams.SoundLink != null))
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
                }
                FrameQueue.NotifyDownloadFramesEnd(new FrameWithRequestId(receiverParams.SessionId, FrameTypes.Video, null, null, true));
            }
            finally
            {
                FrameQueue.Disconnected(true);
            }
        }
    }
}
