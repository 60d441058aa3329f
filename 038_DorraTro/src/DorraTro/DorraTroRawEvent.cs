/*
 * Defines the raw event record that the host stores and shows for this integration: sixteen public
 * fields, each with a localized label key and a numbered saveable slot, plus GetDescription, which
 * turns one event into text. GetDescription joins the output of three private builders in a fixed
 * order: a type line, a line naming the device and the person, and a block of extra attributes.
 * The type line and the numeric code always appear. Every other string field is written only when
 * it is non-null and non-empty. DeviceId, UserId, ExternalEventId and EventReceiveTimeUtc are
 * stored but never appear in the text.
 */
using Gardalor;
using Gardalor.Events;
using Gardalor.RealTimeFrameProviding;
using Localization;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DorraTro
{
    /// <summary>
    /// The Guid and the "dorratroevents" save name identify this event type in storage, so changing
    /// either separates new events from those already saved.
    /// </summary>
    [Serializable]
    [Guid("60F44744-A6A7-42C5-B163-89386B755599")]
    [EventLocalizedName(nameof(Strings.Plugins) + "." + nameof(Strings.Plugins.Integration) + "." +
                        nameof(Strings.Plugins.Integration.DorraTro) + "." + nameof(Strings.Plugins.Integration.DorraTro.Events) + "." +
                        nameof(Strings.Plugins.Integration.DorraTro.Events.EventName))]
    [EventSaveable(EventSaveMode.Saving, "dorratroevents",
        EventGenerationFrequency.Rare)]
    [EventTreePath("EventTree.Integrations")]
    [GardalorSerializable]
    public class DorraTroRawEvent : RawEvent
    {
        /// <summary>
        /// The integer is shown through the DorraTroEventType enum. A code that is not in the enum
        /// is still stored, and its text then comes from EventTypeDescription.
        /// </summary>
        [EventFieldLocalizedName(nameof(Strings.Plugins) + "." + nameof(Strings.Plugins.Integration) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro) + "." + nameof(Strings.Plugins.Integration.DorraTro.Events) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro.Events.EventTypeCode))]
        [EventEnumDescriptionForIntField(typeof(DorraTroEventType))]
        [EventFieldSaveableOrScenariesUsable(0, false, true)]
        public int EventTypeCode;

        /// <summary>
        /// GetEventTypeDescription reads this text only when EventTypeCode matches no
        /// DorraTroEventType member. Each nameof yields only its last identifier, so the key built
        /// here is the dotted path "Plugins.Integration.DorraTro.Events.EventTypeDescription". The
        /// other fields build their keys the same way, ending in their own name.
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(1, false, true)]
        [EventFieldLocalizedName(nameof(Strings.Plugins) + "." + nameof(Strings.Plugins.Integration) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro) + "." + nameof(Strings.Plugins.Integration.DorraTro.Events) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro.Events.EventTypeDescription))]
        public string EventTypeDescription;

        /// <summary>
        /// Written to the extra-attribute block on every event, so a value of 0 is printed as "0"
        /// rather than left out.
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(2, false, true)]
        [EventFieldLocalizedName(nameof(Strings.Plugins) + "." + nameof(Strings.Plugins.Integration) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro) + "." + nameof(Strings.Plugins.Integration.DorraTro.Events) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro.Events.EventTypeNumberCode))]
        public int EventTypeNumberCode;

        /// <summary>
        /// The first argument of EventFieldSaveableOrScenariesUsable numbers the fields 0 to 15 in
        /// declaration order, using each number once, and this field takes 3. Category and
        /// subcategory are printed last in the extra-attribute block, category first.
        /// </summary>
        [EventFieldLocalizedName(nameof(Strings.Plugins) + "." + nameof(Strings.Plugins.Integration) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro) + "." + nameof(Strings.Plugins.Integration.DorraTro.Events) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro.Events.EventCategoryName))]
        [EventFieldSaveableOrScenariesUsable(3, false, true)]
        public string EventCategoryName;

        [EventFieldLocalizedName(nameof(Strings.Plugins) + "." + nameof(Strings.Plugins.Integration) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro) + "." + nameof(Strings.Plugins.Integration.DorraTro.Events) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro.Events.EventSubCategoryName))]
        [EventFieldSaveableOrScenariesUsable(4, false, true)]
        public string EventSubCategoryName;

        /// <summary>
        /// Stored only; GetDescription never reads it.
        /// </summary>
        [EventFieldLocalizedName(nameof(Strings.Plugins) + "." + nameof(Strings.Plugins.Integration) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro) + "." + nameof(Strings.Plugins.Integration.DorraTro.Events) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro.Events.DeviceId))]
        [EventFieldSaveableOrScenariesUsable(5, false, true)]
        public string DeviceId;

        /// <summary>
        /// Printed first on the object line, ahead of the person's name and credential.
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(6, false, true)]
        [EventFieldLocalizedName(nameof(Strings.Plugins) + "." + nameof(Strings.Plugins.Integration) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro) + "." + nameof(Strings.Plugins.Integration.DorraTro.Events) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro.Events.DeviceName))]
        public string DeviceName;

        /// <summary>
        /// Printed in the extra-attribute block after the two zone names.
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(7, false, true)]
        [EventFieldLocalizedName(nameof(Strings.Plugins) + "." + nameof(Strings.Plugins.Integration) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro) + "." + nameof(Strings.Plugins.Integration.DorraTro.Events) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro.Events.DeviceResourceName))]
        public string DeviceResourceName;

        /// <summary>
        /// The exit zone is printed before the enter zone, each on its own line, directly after the
        /// numeric code.
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(8, false, true)]
        [EventFieldLocalizedName(nameof(Strings.Plugins) + "." + nameof(Strings.Plugins.Integration) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro) + "." + nameof(Strings.Plugins.Integration.DorraTro.Events) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro.Events.ExitZoneName))]
        public string ExitZoneName;

        [EventFieldLocalizedName(nameof(Strings.Plugins) + "." + nameof(Strings.Plugins.Integration) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro) + "." + nameof(Strings.Plugins.Integration.DorraTro.Events) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro.Events.EnterZoneName))]
        [EventFieldSaveableOrScenariesUsable(9, false, true)]
        public string EnterZoneName;

        /// <summary>
        /// Stored only, like DeviceId; the person is shown through UserFullName and UserCredential
        /// instead.
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(10, false, true)]
        [EventFieldLocalizedName(nameof(Strings.Plugins) + "." + nameof(Strings.Plugins.Integration) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro) + "." + nameof(Strings.Plugins.Integration.DorraTro.Events) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro.Events.UserId))]
        public string UserId;

        [EventFieldLocalizedName(nameof(Strings.Plugins) + "." + nameof(Strings.Plugins.Integration) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro) + "." + nameof(Strings.Plugins.Integration.DorraTro.Events) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro.Events.UserFullName))]
        [EventFieldSaveableOrScenariesUsable(11, false, true)]
        public string UserFullName;

        /// <summary>
        /// Printed on the object line even when UserFullName is empty, so an event that carries
        /// only a credential still shows it.
        /// </summary>
        [EventFieldLocalizedName(nameof(Strings.Plugins) + "." + nameof(Strings.Plugins.Integration) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro) + "." + nameof(Strings.Plugins.Integration.DorraTro.Events) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro.Events.UserCredential))]
        [EventFieldSaveableOrScenariesUsable(12, false, true)]
        public string UserCredential;

        /// <summary>
        /// Stored only; not part of the description text.
        /// </summary>
        [EventFieldLocalizedName(nameof(Strings.Plugins) + "." + nameof(Strings.Plugins.Integration) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro) + "." + nameof(Strings.Plugins.Integration.DorraTro.Events) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro.Events.ExternalEventId))]
        [EventFieldSaveableOrScenariesUsable(13, false, true)]
        public string ExternalEventId;

        /// <summary>
        /// Printed after DeviceResourceName and before the category names.
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(14, false, true)]
        [EventFieldLocalizedName(nameof(Strings.Plugins) + "." + nameof(Strings.Plugins.Integration) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro) + "." + nameof(Strings.Plugins.Integration.DorraTro.Events) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro.Events.Car))]
        public string Car;

        /// <summary>
        /// Kept as text rather than as a DateTime, and not shown in the description.
        /// </summary>
        [EventFieldLocalizedName(nameof(Strings.Plugins) + "." + nameof(Strings.Plugins.Integration) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro) + "." + nameof(Strings.Plugins.Integration.DorraTro.Events) + "." +
                                 nameof(Strings.Plugins.Integration.DorraTro.Events.EventReceiveTimeUtc))]
        [EventFieldSaveableOrScenariesUsable(15, false, true)]
        public string EventReceiveTimeUtc;

        /// <summary>
        /// Each part is trimmed before AppendLine, so the result has one line per non-empty part,
        /// each ending in Environment.NewLine. For example, take a known code, DeviceName "Gate 1",
        /// no person, no zones or categories, and EventTypeNumberCode 5. The text is then the type
        /// line, then "&lt;device label&gt;: Gate 1.", then "&lt;number label&gt;: 5.", three lines
        /// in all.
        /// </summary>
        public override EventTextDescription GetDescription(IToStringConverter converter)
        {
            var eventTypeDesc = GetEventTypeDescription();
            var objectsDesc = GetEventObjectsDescription();
            var additionalAttrs = GetEventAdditionalAttributes();

            var sb = new StringBuilder();

            sb.AppendLine(eventTypeDesc.Trim());
            // The object builder returns an empty string when the device and person fields are all
            // empty, and the line is then skipped. Otherwise Trim removes its trailing space.
            if (!string.IsNullOrEmpty(objectsDesc))
                sb.AppendLine(objectsDesc.Trim());
            // The extra block always holds at least the numeric code. It may span several lines,
            // and their inner line breaks are kept.
            if (!string.IsNullOrEmpty(additionalAttrs))
                sb.AppendLine(additionalAttrs.Trim());
            var text = sb.ToString();

            var evtTextDescr = new EventTextDescription(text);
            return evtTextDescr;
        }

        /// <summary>
        /// Produces "&lt;event name label&gt;. &lt;type label&gt;: &lt;type text&gt;" as a single
        /// line.
        /// </summary>
        private string GetEventTypeDescription()
        {
            var sb = new StringBuilder();

            sb.Append(Strings.Plugins.Integration.DorraTro.Events.EventName + ". ");
            string eventTypeDescr;
            // A code that matches a DorraTroEventType member is shown with that member's localized
            // description. Any other code falls back to the stored EventTypeDescription. If that
            // is null the line ends after ": ", because concatenating null adds nothing.
            if (Enum.IsDefined(typeof(DorraTroEventType), EventTypeCode))
            {
                var knownCode = (DorraTroEventType) EventTypeCode;
                eventTypeDescr = knownCode.GetLocalizedDescription();
            }
            else
                eventTypeDescr = EventTypeDescription;

            sb.Append(Strings.Plugins.Integration.DorraTro.Events.EventTypeCode + ": " + eventTypeDescr);

            return sb.ToString();
        }

        /// <summary>
        /// Puts device name, full name and credential on one line, each as "label: value. ". Absent
        /// values are skipped, so the line may be empty.
        /// </summary>
        private string GetEventObjectsDescription()
        {
            var sb = new StringBuilder();

            // Место прохода - объект события
            if (!string.IsNullOrEmpty(DeviceName))
                sb.Append(Strings.Plugins.Integration.DorraTro.Events.DeviceName + ": " + DeviceName + ". ");

            // Человек - объект события
            if (!string.IsNullOrEmpty(UserFullName))
                sb.Append(Strings.Plugins.Integration.DorraTro.Events.UserFullName + ": " + UserFullName + ". ");
            if (!string.IsNullOrEmpty(UserCredential))
                sb.Append(Strings.Plugins.Integration.DorraTro.Events.UserCredential + ": " + UserCredential + ". ");

            return sb.ToString();
        }

        /// <summary>
        /// Writes one "label: value." line for each present attribute, in this order: number code,
        /// exit zone, enter zone, device resource, car, category, subcategory.
        /// </summary>
        private string GetEventAdditionalAttributes()
        {
            var sb = new StringBuilder();
            sb.AppendLine($"{Strings.Plugins.Integration.DorraTro.Events.EventTypeNumberCode}: {EventTypeNumberCode}. ");
            // Зона выхода из помещения
            if (!string.IsNullOrEmpty(ExitZoneName))
                sb.AppendLine(Strings.Plugins.Integration.DorraTro.Events.ExitZoneName + ": " + ExitZoneName + ". ");

            // Зона входа в помещения
            if (!string.IsNullOrEmpty(EnterZoneName))
                sb.AppendLine(Strings.Plugins.Integration.DorraTro.Events.EnterZoneName + ": " + EnterZoneName + ". ");

            // Ресурс места прохода
            if (!string.IsNullOrEmpty(DeviceResourceName))
                sb.AppendLine(Strings.Plugins.Integration.DorraTro.Events.DeviceResourceName + ": " + DeviceResourceName + ". ");
            if (!string.IsNullOrEmpty(Car))
                sb.AppendLine(Strings.Plugins.Integration.DorraTro.Events.Car + ": " + Car + ". ");

            // Категория и подкатегория события
            if (!string.IsNullOrEmpty(EventCategoryName))
                sb.AppendLine(Strings.Plugins.Integration.DorraTro.Events.EventCategoryName + ": " + EventCategoryName + ". ");
            if (!string.IsNullOrEmpty(EventSubCategoryName))
                sb.AppendLine(Strings.Plugins.Integration.DorraTro.Events.EventSubCategoryName + ": " + EventSubCategoryName + ". ");
            // Trim removes the final newline and trailing space, so GetDescription adds back
            // exactly one line break after the block.
            return sb.ToString().Trim();
        }
    }
}
