using System.Collections.Generic;

namespace Gardalor.RealTimeFrameProviding.Statistics
{
    /// <summary>The statistics of the streams a channel receives, by stream.</summary>
    public class StreamsStatistics
    {
        private readonly Dictionary<ChannelStreamTypes, StreamStatistics> _streams = new Dictionary<ChannelStreamTypes, StreamStatistics>();

        public void Set(StreamStatistics statistics)
        {
            lock (_streams)
            {
                _streams[statistics.StreamType] = statistics;
            }
        }

        public bool TryGetStreamStatistics(ChannelStreamTypes streamType, out StreamStatistics statistics)
        {
            lock (_streams)
            {
                return _streams.TryGetValue(streamType, out statistics);
            }
        }
    }
}
