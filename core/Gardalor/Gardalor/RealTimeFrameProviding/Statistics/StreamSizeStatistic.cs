using System.Drawing;

namespace Gardalor.RealTimeFrameProviding.Statistics
{
    /// <summary>The frame size of a stream, in pixels.</summary>
    public class StreamSizeStatistic
    {
        public StreamSizeStatistic(Size size)
        {
            Size = size;
        }

        public Size Size { get; }
    }
}
