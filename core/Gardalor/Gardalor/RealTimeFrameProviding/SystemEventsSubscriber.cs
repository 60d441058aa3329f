using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>A subscription to system events: which event types (by type Guid) and the handler.</summary>
    public class SystemEventsSubscriber
    {
        public SystemEventsSubscriber(SelectedItems<Guid> selectedEventTypes, NewChannelEventEventHandler handler)
        {
            SelectedEventTypes = selectedEventTypes;
            Handler = handler;
        }

        public SelectedItems<Guid> SelectedEventTypes { get; }

        public NewChannelEventEventHandler Handler { get; }
    }
}
