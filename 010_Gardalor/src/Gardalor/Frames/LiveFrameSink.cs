using System;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Frames
{
    /// <summary>
    /// The server's live frames: each frame pushed for a channel goes at once to those following the
    /// channel (the RTSP server's live sources). One sink serves the whole server.
    /// </summary>
    public class LiveFrameSink : IRawFrameSink
    {
        public static readonly LiveFrameSink Shared = new LiveFrameSink();

        public event Action<Guid, RawFrameWrapper> FrameArrived;

        public void PushFrame(Guid channelId, RawFrameWrapper frame)
        {
            FrameArrived?.Invoke(channelId, frame);
        }
    }
}
