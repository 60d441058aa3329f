using System;
using System.Runtime.InteropServices;
using Gardalor.Events;
using Gardalor.RealTimeFrameProviding;

namespace ActivityMonitoring.Common
{
    /// <summary>
    /// The activity in a zone over the interval that ends at the event's time: the share of that
    /// interval (0 to 1) in which someone worked there. The staff activity report charts these.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    [EventTreePath(new[] { "EventTree.Analysers" })]
    [EventLocalizedName("Plugins.ActivityMonitoring.ActivityEventName")]
    [EventSource("C1E048A3-362B-4902-B588-51EA50A4B497")]
    [EventSaveable(EventSaveMode.OnlyEvent, "ActivityMonitoring", EventGenerationFrequency.Often)]
    [Guid("1F2CF903-8296-424C-866C-7854C8B0FD52")]
    public sealed class ActivityMonitoringEvent : RawEvent
    {
        public ActivityMonitoringEvent(Guid zoneId, string zoneName, double activity, DateTime eventTime)
        {
            ZoneId = zoneId;
            ZoneName = zoneName;
            Activity = activity;
            EventTime = eventTime;
        }

        [EventFieldSaveableOrScenariesUsable(0)]
        public Guid ZoneId;

        [EventFieldSaveableOrScenariesUsable(1)]
        public string ZoneName;

        [EventFieldSaveableOrScenariesUsable(2)]
        public double Activity;
    }
}
