/*
 * Defines the event record that the plugin registers with the host. Nineteen public fields carry
 * person, card, device, door, reader and event data, and attributes give the host names and save
 * rules for the event and each field. GetDescription builds the event's text from two helpers: a
 * header naming the event type and a details block. The header looks up EventNumber in
 * ZkBioSecurityEventType. The details add only non-empty fields, in two groups split by a newline.
 */
using Gardalor;
using Gardalor.Events;
using Gardalor.RealTimeFrameProviding;
using Localization;
using System;
using System.Runtime.InteropServices;
using System.Text;
using ZkBioSecurity.Common.Events;

namespace ZkBioSecurity
{
    /// <summary>
    /// These attributes give the host this event's identity, localized title, save mode and
    /// position in the event tree.
    /// </summary>
    [Guid("6023E1E4-DCA1-4D29-AF69-E03E24B0F737")]
    [Serializable]
    [EventLocalizedName("Plugins.Integration.ZkBioSecurity.Events.EventTitle")]
    [EventSaveable(EventSaveMode.SaveDb, "zkbiosecurityevents", Gardalor.RealTimeFrameProviding.EventGenerationFrequency.AdhocAndFrequent)]
    [EventTreePath("EventTree.Server", "EventTree.ServerEvents")]
    [GardalorSerializable]
    public class ZkBioSecurityRawEvent : RawEvent
    {
        /// <summary>
        /// Each field's first attribute carries an index, and these run from 0 to 18 in declaration
        /// order. The second attribute gives the localization key of the field's caption.
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(0)]
        [EventFieldLocalizedName("Plugins.Integration.ZkBioSecurity.Events.EventId")]
        public string EventId;

        [EventFieldSaveableOrScenariesUsable(1)]
        [EventFieldLocalizedName("Plugins.Integration.ZkBioSecurity.Events.Pin")]
        public string Pin;

        [EventFieldSaveableOrScenariesUsable(2)]
        [EventFieldLocalizedName("Plugins.Integration.ZkBioSecurity.Events.Name")]
        public string Name;

        [EventFieldSaveableOrScenariesUsable(3)]
        [EventFieldLocalizedName("Plugins.Integration.ZkBioSecurity.Events.LastName")]
        public string LastName;

        [EventFieldSaveableOrScenariesUsable(4)]
        [EventFieldLocalizedName("Plugins.Integration.ZkBioSecurity.Events.DepartmentName")]
        public string DepartmentName;

        [EventFieldSaveableOrScenariesUsable(5)]
        [EventFieldLocalizedName("Plugins.Integration.ZkBioSecurity.Events.AreaName")]
        public string AreaName;

        [EventFieldSaveableOrScenariesUsable(6)]
        [EventFieldLocalizedName("Plugins.Integration.ZkBioSecurity.Events.CardNumber")]
        public string CardNumber;

        [EventFieldSaveableOrScenariesUsable(7)]
        [EventFieldLocalizedName("Plugins.Integration.ZkBioSecurity.Events.DeviceSn")]
        public string DeviceSn;

        [EventFieldSaveableOrScenariesUsable(8)]
        [EventFieldLocalizedName("Plugins.Integration.ZkBioSecurity.Events.VerifyModeName")]
        public string VerifyModeName;

        [EventFieldSaveableOrScenariesUsable(9)]
        [EventFieldLocalizedName("Plugins.Integration.ZkBioSecurity.Events.EventName")]
        public string EventName;

        [EventFieldSaveableOrScenariesUsable(10)]
        [EventFieldLocalizedName("Plugins.Integration.ZkBioSecurity.Events.EventPointName")]
        public string EventPointName;

        [EventFieldSaveableOrScenariesUsable(11)]
        [EventFieldLocalizedName("Plugins.Integration.ZkBioSecurity.Events.ReaderName")]
        public string ReaderName;

        [EventFieldSaveableOrScenariesUsable(12)]
        [EventFieldLocalizedName("Plugins.Integration.ZkBioSecurity.Events.AccZone")]
        public string AccZone;

        [EventFieldSaveableOrScenariesUsable(13)]
        [EventFieldLocalizedName("Plugins.Integration.ZkBioSecurity.Events.DeviceName")]
        public string DeviceName;

        [EventFieldSaveableOrScenariesUsable(14)]
        [EventFieldLocalizedName("Plugins.Integration.ZkBioSecurity.Events.LogId")]
        public string LogId;

        /// <summary>
        /// GetEventDescription maps EventNumber, not EventType, to an event type name.
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(15)]
        [EventFieldLocalizedName("Plugins.Integration.ZkBioSecurity.Events.EventNumber")]
        public int EventNumber;

        /// <summary>
        /// Stored as an int. The extra attribute ties its values to ZkBioSecurityEventLevelType
        /// names.
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(16)]
        [EventFieldLocalizedName("Plugins.Integration.ZkBioSecurity.Events.EventLevel")]
        [EventEnumDescriptionForIntField(typeof(ZkBioSecurityEventLevelType))]
        public int EventLevel;

        [EventFieldSaveableOrScenariesUsable(17)]
        [EventFieldLocalizedName("Plugins.Integration.ZkBioSecurity.Events.DoorName")]
        public string DoorName;

        /// <summary>
        /// Also an int tied to ZkBioSecurityEventType, but the header text does not read it.
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(18)]
        [EventFieldLocalizedName("Plugins.Integration.ZkBioSecurity.Events.EventType")]
        [EventEnumDescriptionForIntField(typeof(ZkBioSecurityEventType))]
        public int EventType;

        /// <summary>
        /// The result is the header line followed by the details. Each AppendLine adds
        /// Environment.NewLine, while the details split their own two groups with a bare "\n".
        /// </summary>
        public override EventTextDescription GetDescription(IToStringConverter converter)
        {
            string eventDescription = GetEventDescription();
            string eventDetailsString = GetEventDetailsString();
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(eventDescription);
            if (!string.IsNullOrEmpty(eventDetailsString))
                sb.AppendLine(eventDetailsString);

            return new EventTextDescription(sb.ToString());
        }

        /// <summary>
        /// Produces "&lt;title&gt;. &lt;type label&gt;: &lt;type name&gt;".
        /// </summary>
        private string GetEventDescription()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append((Strings.Plugins.Integration.ZkBioSecurity.Events.EventTitle + ". "));

            string eventType;
            // Enum.IsDefined checks the exact int against the declared enum values. A number with
            // no member, such as 999, falls to the else branch and shows as "999" plus the
            // localized unknown label.
            if (Enum.IsDefined(typeof(ZkBioSecurityEventType), EventNumber))
            {
                ZkBioSecurityEventType zkBioSecurityEvent = (ZkBioSecurityEventType)EventNumber;
                eventType = zkBioSecurityEvent.GetLocalizedDescription();
            }
            else
            {
                eventType = $"{EventNumber} {Strings.Plugins.Integration.ZkBioSecurity.EventTypes.Unknown}";
            }
            builder.Append((Strings.Plugins.Integration.ZkBioSecurity.Events.UnifiedLog.EventType + ": " + eventType));
            return builder.ToString();
        }

        /// <summary>
        /// Each present field adds "Label: value. ", and null or empty fields are skipped. With
        /// only DoorName set, the result is a newline followed by the door entry.
        /// </summary>
        private string GetEventDetailsString()
        {
            StringBuilder builder = new StringBuilder();
            if (!string.IsNullOrEmpty(AreaName))
                builder.Append((Strings.Plugins.Integration.ZkBioSecurity.Events.UnifiedLog.Area + ": " + AreaName + ". "));

            if (!string.IsNullOrEmpty(EventPointName))
                builder.Append((Strings.Plugins.Integration.ZkBioSecurity.Events.UnifiedLog.EventPoint + ": " + EventPointName + ". "));

            // A user entry appears when either name part is present.
            if (!string.IsNullOrEmpty(Name) || !string.IsNullOrEmpty(LastName))
            {
                // string.Join treats null as empty. Name "A" with LastName null gives "A ", which
                // Trim turns into "A"; LastName "B" alone gives " B", trimmed to "B".
                string fullName = string.Join(" ", new[] { Name, LastName }).Trim();
                builder.Append((Strings.Plugins.Integration.ZkBioSecurity.Events.UnifiedLog.UserName + ": " + fullName + ". "));
            }

            // Добавляем разделитель между группами
            builder.Append("\n");

            // Вторая группа
            if (!string.IsNullOrEmpty(DeviceName))
                builder.Append((Strings.Plugins.Integration.ZkBioSecurity.Events.UnifiedLog.Device + ": " + DeviceName + ". "));

            // Door and reader follow device in the second group, always in this order.
            if (!string.IsNullOrEmpty(DoorName))
                builder.Append((Strings.Plugins.Integration.ZkBioSecurity.Events.UnifiedLog.Door + ": " + DoorName + ". "));

            if (!string.IsNullOrEmpty(ReaderName))
                builder.Append((Strings.Plugins.Integration.ZkBioSecurity.Events.UnifiedLog.Reader + ": " + ReaderName + ". "));

            return builder.ToString();
        }
    }
}
