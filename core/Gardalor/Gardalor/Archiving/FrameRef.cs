using System;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Archiving
{
    /// <summary>A frame (with the frames it depends on) of a channel; holding it makes the frames' consumer.</summary>
    public class FrameRef
    {
        public FrameRef(RawFrameWrapper[] frameWithDepends, Guid channelId)
        {
            FrameWithDepends = frameWithDepends;
            ChannelId = channelId;
            foreach (RawFrameWrapper frame in frameWithDepends)
            {
                frame.AddConsumer();
            }
        }

        public RawFrameWrapper[] FrameWithDepends { get; }

        public Guid ChannelId { get; }

        public void Release()
        {
            FrameWithDepends.DelConsumersForIEnumerable();
        }
    }
}
