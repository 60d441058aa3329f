/*
 * A host event built from a Parsec EventMessage. It copies the type, code, subject and source into
 * read-only fields, and their attributes mark them for saving, scenarios and the HTTP API, ordered
 * 0 to 3. GetDescription builds localized multi-line text: the event type always comes first, the
 * source and subject follow only when they are non-empty, and the code comes last.
 */
using Gardalor;
using Gardalor.RealTimeFrameProviding;
using ParsecPlugin.Parsec;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ParsecPlugin.EventReceiving
{
    [Serializable]
    [GardalorSerializable]
    [EventSaveable(EventSaveMode.SaveAtPath, "parsecevents", EventGenerationFrequency.High)]
    [Guid("3DB3AA49-DC1A-4055-ADD1-DE4B8248F9C3")]
    [EventTreePath("EventTree.Integrations")]
    [EventLocalizedName("Plugins.Integration.Parsec.Events.EventName")]
    [EventIsUsedInHttpApi]
    internal class ParsecEvent : RawEvent
    {
        public override Gardalor.Events.EventTextDescription GetDescription(IToStringConverter converter)
        {
            var stringBuilder = new StringBuilder();
            // The type line is always appended, even when EventType is null or empty, in which
            // case the line is just the label followed by ": .".
            stringBuilder.AppendLine(Localization.Strings.Plugins.Integration.Parsec.Events.EventType + ": " + EventType + ".");
            
            if (!string.IsNullOrEmpty(EventSource))
            {
                stringBuilder.AppendLine(Localization.Strings.Plugins.Integration.Parsec.Events.EventSource + ": " + EventSource + ".");
            }

            if (!string.IsNullOrEmpty(Subject))
            {
                stringBuilder.AppendLine(Localization.Strings.Plugins.Integration.Parsec.Events.Subject + ": " + Subject + ".");
            }

            // EventCode is an int, so this line is always present; for code 5 it reads as the
            // label followed by ": 5", without the trailing period the other lines have.
            stringBuilder.AppendLine(string.Format("{0}: {1}", Localization.Strings.Plugins.Integration.Parsec.Events.EventCode, EventCode));

            return new Gardalor.Events.EventTextDescription(stringBuilder.ToString());
        }

        /// <summary>
        /// Only four values are copied; the message's EventSourceId is used elsewhere to filter by
        /// device and is not stored on the event.
        /// </summary>
        public ParsecEvent(EventMessage eventMessage)
        {
            EventCode = eventMessage.EventCode;
            EventSource = eventMessage.EventSource;
            Subject = eventMessage.Subject;
            EventType = eventMessage.EventType;
        }

        [EventFieldSaveableOrScenariesUsable(order: 0, isDeletable: false, isEditable: true)]
        [EventFieldLocalizedName("Plugins.Integration.Parsec.Events.EventType")]
        [EventFieldIsUsedInHttpApi]
        private readonly string EventType;

        [EventFieldSaveableOrScenariesUsable(order: 1, isDeletable: false, isEditable: true)]
        [EventFieldLocalizedName("Plugins.Integration.Parsec.Events.EventCode")]
        [EventFieldIsUsedInHttpApi]
        private readonly int EventCode;

        [EventFieldSaveableOrScenariesUsable(order: 2, isDeletable: false, isEditable: true)]
        [EventFieldLocalizedName("Plugins.Integration.Parsec.Events.Subject")]
        [EventFieldIsUsedInHttpApi]
        private readonly string Subject;

        [EventFieldSaveableOrScenariesUsable(order: 3, isDeletable: false, isEditable: true)]
        [EventFieldLocalizedName("Plugins.Integration.Parsec.Events.EventSource")]
        [EventFieldIsUsedInHttpApi]
        private readonly string EventSource;
    }
}
