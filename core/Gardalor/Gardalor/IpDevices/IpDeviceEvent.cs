using System;

namespace Gardalor.IpDevices
{
    /// <summary>An event a device's driver reports in the driver's own terms.</summary>
    public class IpDeviceEvent
    {
        public Guid ChannelId { get; set; }

        public DateTime Time { get; set; } = DateTime.UtcNow;

        public IpDeviceEventType EventType { get; set; }

        public string Description { get; set; }
    }
}
