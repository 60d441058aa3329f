// Stands in for the archive editor of the video exporter (Gardalor.Gui.Exporting), which can't be had
// here: it plays a channel's archive forward from the start of an interval through the frames receiver
// that the receiver factory makes, and keeps the frames of the interval.
using System;
using System.Collections.Generic;
using System.Threading;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Gui.Exporting
{
    public class ArchiveEditor
    {
        private readonly ArchiveFramesReceiverFactory _framesReceiverFactory;
        private readonly User _user;

        public ArchiveEditor(ArchiveFramesReceiverFactory framesReceiverFactory, IChannelsConfigReader channelsConfigReader,
            IMultiServerConfigReader multiServerConfigReader, User user)
        {
            _framesReceiverFactory = framesReceiverFactory;
            _user = user;
        }

        /// <summary>The channel's frames from fromTime to toTime in time order (video only, unless sound).</summary>
        public List<RawFrameWrapper> ReadFrames(Guid channelId, DateTime fromTime, DateTime toTime, bool sound)
        {
            var frames = new List<RawFrameWrapper>();
            var ended = new ManualResetEvent(false);
            var distributor = new FramesDistributor();
            distributor.DownloadFailed += failed => ended.Set();
            distributor.FramesReceived += received =>
            {
                if (received.frame == null)
                {
                    ended.Set();
                    return;
                }
                foreach (RawFrameWrapper frame in received.frame.FrameWithDepends)
                {
                    if (frame.TimeStamp > toTime)
                    {
                        ended.Set();
                        return;
                    }
                    if (frame.TimeStamp >= fromTime && (frame.IsVideoFrame() || sound))
                    {
                        // The receiver releases its frames after the call: keep the data.
                        frames.Add(new RawFrameWrapper(frame.FrameType, frame.TimeStamp, frame.Data));
                    }
                }
            };
            var start = new FrameLink(channelId, fromTime, null);
            var receiverParams = new ArchiveFramesReceiverParams(Guid.Empty, channelId, start, sound ? start : null, Guid.NewGuid(),
                true, 1, false, false, false, false, SearchTypes.GeForward, false);
            ArchiveFramesReceiverBase receiver = _framesReceiverFactory.GetFramesReceiver(receiverParams, distributor, 0, _user);
            receiver.Start();
            while (!ended.WaitOne(100) && !receiver.Join(0))
            {
            }
            receiver.Stop();
            receiver.Join(5000);
            return frames;
        }
    }
}
