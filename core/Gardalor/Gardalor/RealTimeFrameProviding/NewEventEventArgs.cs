using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>An event a camera service received from its device: a RawEvent or the driver's IpDeviceEvent.</summary>
    public class NewEventEventArgs : EventArgs
    {
        public NewEventEventArgs(object @event)
        {
            Event = @event;
        }

        public object Event { get; }
    }
}
