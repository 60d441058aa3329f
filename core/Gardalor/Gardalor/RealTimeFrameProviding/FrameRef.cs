using System;
using Gardalor.Archiving;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>A frame (with the frames it depends on) of a channel; holding it makes the frames' consumer.</summary>
    public class FrameRef : IDisposable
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

        /// <summary>The frame itself, the last of FrameWithDepends.</summary>
        public RawFrameWrapper FrameWrapper
        {
            get { return FrameWithDepends[FrameWithDepends.Length - 1]; }
        }

        public void Release()
        {
            FrameWithDepends.DelConsumersForIEnumerable();
        }

        public void Dispose()
        {
            Release();
        }
    }
}
