using System;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Frames
{
    /// <summary>Takes a channel's frames as they arrive (live frames).</summary>
    public interface IRawFrameSink
    {
        void PushFrame(Guid channelId, RawFrameWrapper frame);
    }
}
