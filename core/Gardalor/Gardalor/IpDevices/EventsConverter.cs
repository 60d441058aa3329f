using Gardalor.RealTimeFrameProviding;

namespace Gardalor.IpDevices
{
    /// <summary>Turns a driver's device event into the program's event; null stays null.</summary>
    public static class EventsConverter
    {
        public static RawEvent Convert(IpDeviceEvent deviceEvent)
        {
            if (deviceEvent == null)
            {
                return null;
            }

            RawEvent rawEvent = deviceEvent.EventType == IpDeviceEventType.Unauthorized
                ? new DeviceUnauthorizedErrorEvent()
                : new RawEvent();
            rawEvent.ChannelId = deviceEvent.ChannelId;
            rawEvent.EventTime = deviceEvent.Time;
            rawEvent.Comment = deviceEvent.Description;
            return rawEvent;
        }
    }
}
