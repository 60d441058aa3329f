/*
 * Defines the raw access-control event that BiostarPlugin registers with the host, and turns its
 * fields into the text shown in the alarm log. GetDescription builds a first line from the event
 * name and the event type looked up from EventTypeCode, then a second line from whichever of the
 * user, door and device names are present. Field attributes number the fields 0 to 11 in
 * declaration order and attach localized captions. The type code also names the enum that
 * describes its values.
 */
namespace Torvinix.Biostar2
{
    using Gardalor;
    using Gardalor.RealTimeFrameProviding;
    using Localization;
    using System;
    using System.Runtime.InteropServices;

    [Serializable]
    [GardalorSerializable]
    [EventLocalizedName(Strings.Key.Plugins.Integration.Biostar2.Events.EventName)]
    [Guid("E3E8F691-078D-450E-901E-88CE1AA02B09")]
    [EventSaveable(EventSaveMode.PersistentAndVolatileEvent, "biostar2events", EventGenerationFrequency.SensitiveEvent)]
    [EventTreePath("EventTree.Integrations")]
    public class BiostarRawEvent : RawEvent
    {
        #region Event Members
        /// <summary>
        /// EventTypeCode holds a raw integer, and GetEventDescription names it only when it matches
        /// a declared BiostarEventType member.
        /// </summary>
        [EventEnumDescriptionForIntFieldAttribute(typeof(Biostar.BiostarEventType))]
        [EventFieldSaveableOrScenariesUsableAttribute(0, false, true)]
        [EventFieldLocalizedName(Strings.Key.Plugins.Integration.Biostar2.Events.EventTypeCode)]
        public int EventTypeCode;

        [EventFieldSaveableOrScenariesUsableAttribute(1, false, true)]
        [EventFieldLocalizedName(Strings.Key.Plugins.Integration.Biostar2.Events.EventTypeDescription)]
        public string EventTypeDescription;

        /// <summary>
        /// Index has a slot number but, unlike the other fields, no localized caption attribute.
        /// </summary>
        [EventFieldSaveableOrScenariesUsableAttribute(2, false, true)]
        public string Index;

        [EventFieldSaveableOrScenariesUsableAttribute(3, false, true)]
        [EventFieldLocalizedName(Strings.Key.Plugins.Integration.Biostar2.Events.DeviceId)]
        public string DeviceId;

        [EventFieldSaveableOrScenariesUsableAttribute(4, false, true)]
        [EventFieldLocalizedName(Strings.Key.Plugins.Integration.Biostar2.Events.DeviceName)]
        public string DeviceName;

        [EventFieldSaveableOrScenariesUsableAttribute(5, false, true)]
        [EventFieldLocalizedName(Strings.Key.Plugins.Integration.Biostar2.Events.DoorId)]
        public string DoorId;

        [EventFieldSaveableOrScenariesUsableAttribute(6, false, true)]
        [EventFieldLocalizedName(Strings.Key.Plugins.Integration.Biostar2.Events.DoorName)]
        public string DoorName;

        [EventFieldSaveableOrScenariesUsableAttribute(7, false, true)]
        [EventFieldLocalizedName(Strings.Key.Plugins.Integration.Biostar2.Events.UserId)]
        public string UserId;

        [EventFieldSaveableOrScenariesUsableAttribute(8, false, true)]
        [EventFieldLocalizedName(Strings.Key.Plugins.Integration.Biostar2.Events.UserName)]
        public string UserName;

        [EventFieldSaveableOrScenariesUsableAttribute(9, false, true)]
        [EventFieldLocalizedName(Strings.Key.Plugins.Integration.Biostar2.Events.UserGroupId)]
        public string UserGroupId;

        [EventFieldSaveableOrScenariesUsableAttribute(10, false, true)]
        [EventFieldLocalizedName(Strings.Key.Plugins.Integration.Biostar2.Events.UserGroupName)]
        public string UserGroupName;

        /// <summary>
        /// EventTypeNumberCode is a second integer code with its own slot; the description text
        /// reads only EventTypeCode.
        /// </summary>
        [EventFieldSaveableOrScenariesUsableAttribute(11, false, true)]
        [EventFieldLocalizedName(Strings.Key.Plugins.Integration.Biostar2.Events.EventTypeNumberCode)]
        public int EventTypeNumberCode;
        #endregion Event Members

        #region Public methods

        /// <summary>
        /// Called from alarm log to display.
        /// </summary>
        public override Gardalor.Events.EventTextDescription GetDescription(IToStringConverter converter)
        {
            // The description line is always emitted, even when every detail field is empty.
            string eventDescription = GetEventDescription();

            string eventDetailsString = GetEventDetailsString();

            System.Text.StringBuilder finalStringBuilder = new System.Text.StringBuilder();
            finalStringBuilder.AppendLine(eventDescription);

            // Without this check, an event with no user, door or device name would end in an extra
            // blank line.
            if (!string.IsNullOrEmpty(eventDetailsString))
                finalStringBuilder.AppendLine(eventDetailsString);

            Gardalor.Events.EventTextDescription eventDescriptionObject = new Gardalor.Events.EventTextDescription(finalStringBuilder.ToString());

            return eventDescriptionObject;
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Builds '&lt;event name&gt;. &lt;type label&gt;: &lt;type text&gt;'. A code that matches
        /// no enum member still yields the event name and type label, followed by the unknown-event
        /// text.
        /// </summary>
        private string GetEventDescription()
        {
            System.Text.StringBuilder eventDescriptionBuilder = new System.Text.StringBuilder();

            eventDescriptionBuilder.Append(Strings.Plugins.Integration.Biostar2.Events.EventName + ". ");

            string biostarEventTypeDescription;
            // Enum.IsDefined guards the cast, because casting an int outside the declared members
            // would still succeed and produce an unnamed value.
            if (Enum.IsDefined(typeof(Biostar.BiostarEventType), this.EventTypeCode))
            {
                var eventTypeCode = (Biostar.BiostarEventType)EventTypeCode;
                biostarEventTypeDescription = eventTypeCode.GetLocalizedDescription();
            }
            else
            {
                biostarEventTypeDescription = Strings.Plugins.Integration.Biostar2.EventTypes.UNKNOWN_EVENT;
            }

            eventDescriptionBuilder.Append(Strings.Plugins.Integration.Biostar2.Events.UnifiedLog.EventType + ": " + biostarEventTypeDescription);

            return eventDescriptionBuilder.ToString();
        }

        /// <summary>
        /// Appends each non-empty name as '&lt;label&gt;: &lt;value&gt;. ' in the fixed order user,
        /// door, device. With UserName 'A' and DeviceName 'G' only, the result is '&lt;user
        /// label&gt;: A. &lt;device label&gt;: G. ' with a trailing space. It is empty when all
        /// three are null or empty.
        /// </summary>
        private string GetEventDetailsString()
        {
            System.Text.StringBuilder eventDetailsBuilder = new System.Text.StringBuilder();

            if (!string.IsNullOrEmpty(this.UserName))
                eventDetailsBuilder.Append(Strings.Plugins.Integration.Biostar2.Events.UnifiedLog.UserName + ": " + this.UserName + ". ");

            if (!string.IsNullOrEmpty(this.DoorName))
                eventDetailsBuilder.Append(Strings.Plugins.Integration.Biostar2.Events.UnifiedLog.Door + ": " + this.DoorName + ". ");

            if (!string.IsNullOrEmpty(this.DeviceName))
                eventDetailsBuilder.Append(Strings.Plugins.Integration.Biostar2.Events.UnifiedLog.Device + ": " + this.DeviceName + ". ");

            // An empty result tells GetDescription to leave out the second line.
            return eventDetailsBuilder.ToString();
        }

        #endregion Private methods
    }
}
