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

        /// <summary>The frame itself: the last of the frames, the others being those it depends on.</summary>
        public RawFrameWrapper FrameWrapper
        {
            get { return FrameWithDepends[FrameWithDepends.Length - 1]; }
        }

        /// <summary>A reference to copies of the frames, whose data can be replaced without touching these.</summary>
        public FrameRef GetCopy()
        {
            var copies = new RawFrameWrapper[FrameWithDepends.Length];
            for (int i = 0; i < copies.Length; i++)
            {
                copies[i] = new RawFrameWrapper(FrameWithDepends[i].FrameType, FrameWithDepends[i].TimeStamp, FrameWithDepends[i].Data);
            }
            return new FrameRef(copies, ChannelId);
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
