using System.Collections.Generic;
using Gardalor.Config;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>The link of a client to one camera channel: the streams whose frames it receives.</summary>
    public class CameraService
    {
        private readonly HashSet<ChannelStreamTypes> _streams = new HashSet<ChannelStreamTypes>();

        public CameraService(SecChannel channel)
        {
            Channel = channel;
        }

        public SecChannel Channel { get; }

        public IReadOnlyCollection<ChannelStreamTypes> ReceivedStreams => _streams;

        public void StartReceiving(ChannelStreamTypes streamType)
        {
            _streams.Add(streamType);
        }
    }
}
