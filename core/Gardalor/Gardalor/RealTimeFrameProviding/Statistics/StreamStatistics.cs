namespace Gardalor.RealTimeFrameProviding.Statistics
{
    /// <summary>What is measured of one stream a channel receives: its frame size once a frame was seen.</summary>
    public class StreamStatistics
    {
        private StreamSizeStatistic _size;

        public StreamStatistics(ChannelStreamTypes streamType)
        {
            StreamType = streamType;
        }

        public ChannelStreamTypes StreamType { get; }

        public void SetStreamSize(StreamSizeStatistic size)
        {
            _size = size;
        }

        public bool TryGetStreamSize(out StreamSizeStatistic size)
        {
            size = _size;
            return size != null;
        }
    }
}
