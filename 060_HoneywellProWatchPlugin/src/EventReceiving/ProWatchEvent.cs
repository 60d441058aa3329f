/*
 * Wraps one incoming PwEvent as a saveable raw event by copying its values into readonly fields in
 * the constructor. The nested optional parts (logical device, badge, card) are read with
 * null-conditional access, so a missing part leaves its fields null or at their defaults.
 * GetDescription builds multi-line text from that fixed snapshot. It writes a header chosen by the
 * alarm flag, then calls private helpers in a fixed order. Each helper appends one "label: value"
 * line only for fields that are non-empty or non-zero. The method then adds the message and trims
 * the final line break.
 */
using Gardalor.Events;
using Gardalor.RealTimeFrameProviding;
using GUISDK.Helpers;
using HoneywellProWatchPlugin.ProWatchDataObjects;
using Localization;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace HoneywellProWatchPlugin.EventReceiving
{
    /// <summary>
    /// Instances are saved together with frames under the "prowatchevents" key. The event is listed
    /// under the integrations branch of the event tree.
    /// </summary>
    [EventSaveable(EventSaveMode.EventsAndFrames, "prowatchevents", EventGenerationFrequency.OncePerSecond), EventTreePath(new string[]
        {
            "EventTree.Integrations"
        }), EventLocalizedName("Plugins.Integration.HoneywellProWatch.Events.EventName"), Serializable, Guid("84B91753-5AF1-4685-ABBF-DE5C3BA838AA"), GardalorSerializable]
    internal class ProWatchEvent : RawEvent
    {
        #region Fields

        // Each field attribute takes an integer that runs from 0 to 12 in declaration order, one
        // per field, and marks the field as searchable.
        [EventFieldSaveableOrScenariesUsable(0, issearchable: true), EventFieldLocalizedName("Plugins.Integration.HoneywellProWatch.Events.EventDescription")]
        private readonly string eventDescription;

        [EventFieldSaveableOrScenariesUsable(1, issearchable: true), EventFieldLocalizedName("Plugins.Integration.HoneywellProWatch.Events.EventTypeDescription")]
        private readonly string eventTypeDescription;

        [EventFieldSaveableOrScenariesUsable(2, issearchable: true), EventFieldLocalizedName("Plugins.Integration.HoneywellProWatch.Events.EventCode")]
        private readonly int eventCode;

        [EventFieldSaveableOrScenariesUsable(3, issearchable: true), EventFieldLocalizedName("Plugins.Integration.HoneywellProWatch.Events.DeviceDescription")]
        private readonly string deviceDescription;

        [EventFieldSaveableOrScenariesUsable(4, issearchable: true), EventFieldLocalizedName("Plugins.Integration.HoneywellProWatch.Events.DeviceLocation")]
        private readonly string deviceLocation;

        // Stored as an int for saving. The extra attribute maps the value back to a PwCategory
        // description.
        [EventFieldSaveableOrScenariesUsable(5, issearchable: true), EventFieldLocalizedName("Plugins.Integration.HoneywellProWatch.Events.HardwareType"), EventEnumDescriptionForIntField(typeof(PwCategory))]
        private readonly int hardwareType;

        [EventFieldSaveableOrScenariesUsable(6, issearchable: true), EventFieldLocalizedName("Plugins.Integration.HoneywellProWatch.Events.HardwareId")]
        private readonly string hardwareId;

        [EventFieldSaveableOrScenariesUsable(7, issearchable: true), EventFieldLocalizedName("Plugins.Integration.HoneywellProWatch.Events.CardOwner")]
        private readonly string cardOwnerFullName;

        [EventFieldSaveableOrScenariesUsable(8, issearchable: true), EventFieldLocalizedName("Plugins.Integration.HoneywellProWatch.Events.CardNumber")]
        private readonly string cardNumber;

        // Stored as an int in the same way as hardwareType. Here the value maps to PwCardStatus.
        [EventFieldSaveableOrScenariesUsable(9, issearchable: true), EventFieldLocalizedName("Plugins.Integration.HoneywellProWatch.Events.CardStatus"), EventEnumDescriptionForIntField(typeof(PwCardStatus))]
        private readonly int cardStatus;

        [EventFieldSaveableOrScenariesUsable(10, issearchable: true), EventFieldLocalizedName("Plugins.Integration.HoneywellProWatch.Events.EventMessage")]
        private readonly string eventMessage;

        [EventFieldSaveableOrScenariesUsable(11, issearchable: true), EventFieldLocalizedName("Plugins.Integration.HoneywellProWatch.Events.IsAlarmEvent")]
        private readonly bool isAlarmEvent;

        [EventFieldSaveableOrScenariesUsable(12, issearchable: true), EventFieldLocalizedName("Plugins.Integration.HoneywellProWatch.Events.IsReturnToNormalStateEvent")]
        private readonly bool isReturnToNormalStateEvent;

        #endregion

        #region Constructors
        // All values are copied once here and never change afterwards. The text from
        // GetDescription therefore always reflects the event as it was received.
        public ProWatchEvent(PwEvent eventDataObject)
        {
            eventDescription = eventDataObject.EventDesc;
            eventTypeDescription = eventDataObject.EventTypeDesc;
            eventCode = eventDataObject.EventCode;

            // A null LogicalDevice leaves both device fields null. AddLogicalDeviceDescription
            // then omits both lines.
            deviceDescription = eventDataObject.LogicalDevice?.Description;
            deviceLocation = eventDataObject.LogicalDevice?.Location;

            // A value of 0 is treated as "no hardware type" and is skipped in the description.
            hardwareType = (int)eventDataObject.HardwareType;
            hardwareId = eventDataObject.HardwareID;

            var badgeLastName = eventDataObject.Badge?.LastName;
            var badgeMiddleName = eventDataObject.Badge?.MiddleName;
            var badgeFirstName = eventDataObject.Badge?.FirstName;
            // The name parts are passed in last, first, middle order. This makes the composed name
            // surname-first.
            cardOwnerFullName = ComposeFullName(badgeLastName, badgeFirstName, badgeMiddleName);
            cardNumber = eventDataObject.Card?.CardNumber;
            eventMessage = eventDataObject.Message;

            // When the event has no card, the PwCardStatus.None value is stored instead of leaving
            // the field unset.
            cardStatus = (int)(eventDataObject.Card?.CardStatus ?? PwCardStatus.None);

            isAlarmEvent = eventDataObject.IsAlarm;
            isReturnToNormalStateEvent = eventDataObject.IsReturn;
        }
        #endregion

        #region Methods

        public override EventTextDescription GetDescription(IToStringConverter converter)
        {
            var descriptionBuilder = new StringBuilder();

            // An alarm event gets a different header name. AddEventFlagsDescription later also
            // appends an alarm line for the same flag.
            var eventName = isAlarmEvent ? Strings.Plugins.Integration.HoneywellProWatch.Events.AlarmEventName : Strings.Plugins.Integration.HoneywellProWatch.Events.EventName;
            // The header is followed by ". " rather than a line break, so the first detail line
            // continues on the same line.
            descriptionBuilder.Append(eventName + ". ");

            // The call order fixes the order of sections in the text: event, device, hardware,
            // card owner, flags, then message.
            AddEventDescription(descriptionBuilder);
            AddLogicalDeviceDescription(descriptionBuilder);
            AddHardwareDescription(descriptionBuilder);
            AddCardOwnerDescription(descriptionBuilder);
            AddEventFlagsDescription(descriptionBuilder);

            if (!string.IsNullOrEmpty(eventMessage))
            {
                descriptionBuilder.AppendLine($"{Strings.Plugins.Integration.HoneywellProWatch.Events.EventMessage}: { eventMessage }");
            }

            // Every detail line is written with AppendLine. This removes the trailing line break
            // left by the last one, using the platform's newline length.
            descriptionBuilder.Remove(descriptionBuilder.Length - Environment.NewLine.Length, Environment.NewLine.Length);
            return new EventTextDescription(descriptionBuilder.ToString());
        }

        // Drops null and empty parts and joins the rest with single spaces. For example, last "L",
        // first null and middle "M" give "L M". If every part is empty, the result is an empty
        // string.
        private static string ComposeFullName(params string[] parts)
        {
            return string.Join(" ", parts.Where(x => !string.IsNullOrEmpty(x)));
        }

        private void AddEventDescription(StringBuilder descriptionBuilder)
        {
            if (!string.IsNullOrEmpty(eventDescription))
            {
                descriptionBuilder.AppendLine($"{Strings.Plugins.Integration.HoneywellProWatch.Events.EventDescription}: {eventDescription}");
            }
            if (!string.IsNullOrEmpty(eventTypeDescription))
            {
                descriptionBuilder.AppendLine($"{Strings.Plugins.Integration.HoneywellProWatch.Events.EventTypeDescription}: {eventTypeDescription}");
            }
            // An event code of 0 counts as absent, so no code line is written for it.
            if (eventCode != 0)
            {
                descriptionBuilder.AppendLine($"{Strings.Plugins.Integration.HoneywellProWatch.Events.EventCode}: {eventCode}");
            }
        }

        private void AddLogicalDeviceDescription(StringBuilder descriptionBuilder)
        {
            if (!(string.IsNullOrEmpty(deviceDescription)))
            {
                descriptionBuilder.AppendLine($"{Strings.Plugins.Integration.HoneywellProWatch.Events.DeviceDescription}: {deviceDescription}");
            }
            if (!string.IsNullOrEmpty(deviceLocation))
            {
                descriptionBuilder.AppendLine($"{Strings.Plugins.Integration.HoneywellProWatch.Events.DeviceLocation}: {deviceLocation}");
            }
        }

        private void AddHardwareDescription(StringBuilder descriptionBuilder)
        {
            // The stored int is cast back to PwCategory so its localized description is shown
            // instead of the raw number.
            if (hardwareType != 0)
            {
                var deviceDescriptionText = ((PwCategory)hardwareType).GetLocalizedDescription();
                descriptionBuilder.AppendLine($"{Strings.Plugins.Integration.HoneywellProWatch.Events.HardwareType}: {deviceDescriptionText}");
            }
            if (!string.IsNullOrEmpty(hardwareId))
            {
                descriptionBuilder.AppendLine($"{Strings.Plugins.Integration.HoneywellProWatch.Events.HardwareId}: {hardwareId}");
            }
        }

        private void AddCardOwnerDescription(StringBuilder descriptionBuilder)
        {
            // Without an owner name the whole card section is skipped. The card number and card
            // status are left out even when they are present.
            if (string.IsNullOrEmpty(cardOwnerFullName))
            {
                return;
            }

            descriptionBuilder.AppendLine($"{Strings.Plugins.Integration.HoneywellProWatch.Events.CardOwner}: {cardOwnerFullName}");

            if (!string.IsNullOrEmpty(cardNumber))
            {
                descriptionBuilder.AppendLine($"{Strings.Plugins.Integration.HoneywellProWatch.Events.CardNumber}: {cardNumber}");
            }

            // A card status equal to 753 writes no status line. Only the owner and number lines
            // remain.
            if (cardStatus == 753)
            {
                return;
            }

            // Any other value is cast back to PwCardStatus and shown through its localized
            // description.
            var statusDescriptionText = ((PwCardStatus)cardStatus).GetLocalizedDescription();
            descriptionBuilder.AppendLine($"{Strings.Plugins.Integration.HoneywellProWatch.Events.CardStatus}: {statusDescriptionText}");
        }

        // Each true flag adds its own label line with no value after it.
        private void AddEventFlagsDescription(StringBuilder descriptionBuilder)
        {
            if (isAlarmEvent)
            {
                descriptionBuilder.AppendLine(Strings.Plugins.Integration.HoneywellProWatch.Events.IsAlarmEvent);
            }
            if (isReturnToNormalStateEvent)
            {
                descriptionBuilder.AppendLine(Strings.Plugins.Integration.HoneywellProWatch.Events.IsReturnToNormalStateEvent);
            }
        }
        #endregion
    }
}
