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

        public void StopReceiving(ChannelStreamTypes streamType)
        {
            _streams.Remove(streamType);
        }

        /// <summary>An event from the device (a RawEvent or the driver's IpDeviceEvent).</summary>
        public event System.EventHandler<NewEventEventArgs> NewEvent;

        /// <summary>Passes an event the device sent to those following the service.</summary>
        public void RaiseNewEvent(object deviceEvent)
        {
            NewEvent?.Invoke(this, new NewEventEventArgs(deviceEvent));
        }
    }
}
