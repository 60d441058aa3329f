/*
 * Wraps one Paxton live event as a serializable platform event. The constructor copies each field
 * from the LiveEventModel. The attributes mark six fields as saveable and usable in scenarios, at
 * positions 0 to 5, and map the int fields to enum descriptions. GetDescription builds a localized
 * text of several lines: a header, then the type and subtype, then only the text fields that are
 * not empty.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using PaxtonEventStrings = Localization.Strings.Plugins.Integration.Paxton.Events;
using Gardalor.Events;
using Gardalor.RealTimeFrameProviding;
using GUISDK.Helpers;
using Localization;
using PaxtonPlugin.EventReceiving.LiveEvent;

namespace PaxtonPlugin
{
    [Serializable]
    [EventSaveable(EventSaveMode.ScenariesAndDatabase, "paxtonevents", EventGenerationFrequency.Often)]
    [EventTreePath(new[] { "EventTree.Integrations" })]
    [EventLocalizedName("Plugins.Integration.Paxton.Events.EventName")]
    [GardalorSerializable]
    [Guid("86181414-0870-4049-ADEB-85C2AFB34DD6")]
    internal class PaxtonEvent : RawEvent
    {
        // The constructor always sets this to LiveEvents. It has no saveable attribute.
        [EventEnumDescriptionForIntField(typeof(ServerEventType))]
        private readonly int ServerEventType;

        [EventFieldSaveableOrScenariesUsable(0, false, true)]
        [EventFieldLocalizedName("Plugins.Integration.Paxton.Events.EventType")]
        [EventEnumDescriptionForIntField(typeof(PaxtonEventType))]
        private readonly int EventType;

        [EventFieldSaveableOrScenariesUsable(1, false, true)]
        [EventFieldLocalizedName("Plugins.Integration.Paxton.Events.EventSubType")]
        [EventEnumDescriptionForIntField(typeof(PaxtonEventSubType))]
        private readonly int EventSubType;

        // TokenType and TokenNumber are copied from the model, but they carry no save attributes
        // and are not used in the description.
        private readonly string TokenType;
        private readonly int TokenNumber;

        [EventFieldSaveableOrScenariesUsable(2, false, true)]
        [EventFieldLocalizedName("Plugins.Integration.Paxton.Events.UserId")]
        private readonly int UserId;

        [EventFieldSaveableOrScenariesUsable(3, false, true)]
        [EventFieldLocalizedName("Plugins.Integration.Paxton.Events.UserName")]
        private readonly string UserName;

        [EventFieldSaveableOrScenariesUsable(4, false, true)]
        [EventFieldLocalizedName("Plugins.Integration.Paxton.Events.DeviceId")]
        private readonly int DeviceId;

        [EventFieldSaveableOrScenariesUsable(5, false, true)]
        [EventFieldLocalizedName("Plugins.Integration.Paxton.Events.AreaName")]
        private readonly string AreaName;

        private readonly string Details;

        public PaxtonEvent(LiveEventModel paxtonLiveEventModel)
        {
            // The global:: prefix is needed because the ServerEventType field hides the enum of
            // the same name inside this class.
            ServerEventType = (int)global::PaxtonPlugin.ServerEventType.LiveEvents;
            EventType = paxtonLiveEventModel.EventType;
            EventSubType = paxtonLiveEventModel.EventSubType;
            TokenType = paxtonLiveEventModel.TokenType;
            TokenNumber = paxtonLiveEventModel.TokenNumber;
            UserId = paxtonLiveEventModel.UserId;
            UserName = paxtonLiveEventModel.UserName;
            DeviceId = paxtonLiveEventModel.DeviceId;
            AreaName = paxtonLiveEventModel.AreaName;
            Details = paxtonLiveEventModel.Details;
        }

        // Example result: a header line with the event name, a type line, a subtype line, then
        // lines for user name, area name and details when each one is not empty.
        public override EventTextDescription GetDescription(IToStringConverter converter)
        {
            var descriptionBuilder = new StringBuilder();
            descriptionBuilder.AppendLine($" {PaxtonEventStrings.EventName}. ");
            ComposeLiveEventDescription(descriptionBuilder);

            return new EventTextDescription(descriptionBuilder.ToString());
        }

        private void ComposeLiveEventDescription(StringBuilder descriptionBuilder)
        {
            // The stored int is cast straight to the enum, so a value with no named member is
            // still cast and passed on.
            var eventType = (PaxtonEventType)EventType;
            descriptionBuilder.AppendLine($" {PaxtonEventStrings.EventType}: {eventType.GetLocalizedDescription()}");

            var eventSubType = (PaxtonEventSubType)EventSubType;
            descriptionBuilder.AppendLine($" {PaxtonEventStrings.EventSubType}: {eventSubType.GetLocalizedDescription()}");

            // A null or empty user name gives no line at all, while the type and subtype lines are
            // always written.
            if (!string.IsNullOrEmpty(UserName))
                descriptionBuilder.AppendLine($" {PaxtonEventStrings.UserName}: {UserName}");

            if (!string.IsNullOrEmpty(AreaName))
                descriptionBuilder.AppendLine($" {PaxtonEventStrings.AreaName}: {AreaName}");

            if (!string.IsNullOrEmpty(Details))
                descriptionBuilder.AppendLine($" {PaxtonEventStrings.Details}: {Details}");
        }
    }
}
