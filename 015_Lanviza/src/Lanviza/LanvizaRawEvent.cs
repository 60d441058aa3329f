/*
 * Defines an external event that carries one record from the Lanviza system, with six fields
 * numbered 0 to 5 in their save attributes, and renders it as localized text. GetDescription takes
 * a first line from GetEventDescription, which holds the event name and type, and adds a second
 * line from GetEventDetailsString only when that line is not empty. Each part is built in its own
 * StringBuilder and joined with AppendLine, so the result always ends with a line break.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Gardalor;
using Gardalor.Events;
using Gardalor.RealTimeFrameProviding;
using Localization;

namespace Lanviza
{
    [Serializable]
    [GardalorSerializable]
    [Guid("C3411CD0-99F0-466F-B527-309BE1781F6F")]
    [EventSaveable(EventSaveMode.Optimized, "lanvizaevents", EventGenerationFrequency.Low)]
    [EventLocalizedName("Plugins.Integration.Lanviza.Events.EventName")]
    [EventTreePath("EventTree.Server", "EventTree.ServerEvents")]
    public class LanvizaRawEvent : RawEvent
    {
        [EventFieldLocalizedName("Plugins.Integration.Lanviza.Events.EventId")]
        [EventFieldSaveableOrScenariesUsable(0, false, true)]
        public string EventId;

        [EventFieldLocalizedName("Plugins.Integration.Lanviza.Events.DateTime")]
        [EventFieldSaveableOrScenariesUsable(1, false, true)]
        public DateTime DateTime;

        [EventFieldSaveableOrScenariesUsable(2, false, true)]
        [EventFieldLocalizedName("Plugins.Integration.Lanviza.Events.ObjectId")]
        public string ObjectId;

        [EventFieldLocalizedName("Plugins.Integration.Lanviza.Events.Name")]
        [EventFieldSaveableOrScenariesUsable(3, false, true)]
        public string Name;

        /// <summary>
        /// The type is kept as a plain int, not the enum, so codes that LanvizaRawEventType does
        /// not define can still be stored; the attribute links the field to that enum for display.
        /// </summary>
        [EventEnumDescriptionForIntField(typeof(LanvizaRawEventType))]
        [EventFieldLocalizedName("Plugins.Integration.Lanviza.Events.EventTypeCode")]
        [EventFieldSaveableOrScenariesUsable(4, false, true)]
        public int EventTypeCode;

        [EventFieldSaveableOrScenariesUsable(5, false, true)]
        [EventFieldLocalizedName("Plugins.Integration.Lanviza.Events.Message")]
        public string Message;

        /// <summary>
        /// The converter argument is not used. The result always has the type line and has a second
        /// line only if Name, Message, ObjectId or EventId is non-empty.
        /// </summary>
        public override EventTextDescription GetDescription(IToStringConverter converter)
        {
            var eventDescription = GetEventDescription();

            var eventDetailsString = GetEventDetailsString();

            var fullEventDescriptionStringBuilder = new StringBuilder();
            fullEventDescriptionStringBuilder.AppendLine(eventDescription);

            // With all four detail fields null or empty, no blank second line is added.
            if (!string.IsNullOrEmpty(eventDetailsString)) fullEventDescriptionStringBuilder.AppendLine(eventDetailsString);

            var eventTextDescription = new EventTextDescription(fullEventDescriptionStringBuilder.ToString());

            return eventTextDescription;
        }

        private string GetEventDescription()
        {
            var eventDescriptionStringBuilder = new StringBuilder();

            eventDescriptionStringBuilder.Append(Strings.Plugins.Integration.Lanviza.Events.EventName + ". ");

            string eventType;
            // Enum.IsDefined guards against codes from the external system that have no
            // LanvizaRawEventType member; casting such a code would give an unnamed value rather
            // than fail.
            if (Enum.IsDefined(typeof(LanvizaRawEventType), EventTypeCode))
            {
                var realEventType = (LanvizaRawEventType)EventTypeCode;
                eventType = realEventType.GetLocalizedDescription();
            }
            else
            {
                // This branch appends ". " itself, while the defined branch uses the localized
                // description exactly as returned.
                eventType = Strings.Plugins.Integration.Lanviza.EventTypes.Unknown + ". ";
            }

            eventDescriptionStringBuilder.Append(Strings.Plugins.Integration.Lanviza.Events.UnifiedLog.EventType + ": " + eventType);

            return eventDescriptionStringBuilder.ToString();
        }

        private string GetEventDetailsString()
        {
            var eventDetailsStringBuilder = new StringBuilder();

            // Parts follow the order Name, Message, ObjectId, EventId, and each ends with ". ".
            // For example, Name "Gate1" and ObjectId "7" with the other two empty give
            // "<DeviceName>: Gate1. <DeviceId>: 7. ", which keeps its trailing space.
            if (! string.IsNullOrEmpty(Name)) eventDetailsStringBuilder.Append(Strings.Plugins.Integration.Lanviza.Events.UnifiedLog.DeviceName + ": " + Name + ". ");

            if (!string.IsNullOrEmpty(Message)) eventDetailsStringBuilder.Append(Strings.Plugins.Integration.Lanviza.Events.UnifiedLog.DeviceMessage + ": " + Message + ". ");

            if (!string.IsNullOrEmpty(ObjectId)) eventDetailsStringBuilder.Append(Strings.Plugins.Integration.Lanviza.Events.UnifiedLog.DeviceId + ": " + ObjectId + ". ");

            if (!string.IsNullOrEmpty(EventId)) eventDetailsStringBuilder.Append(Strings.Plugins.Integration.Lanviza.Events.UnifiedLog.EventId + ": " + EventId + ". ");

            return eventDetailsStringBuilder.ToString();
        }
    }
}
