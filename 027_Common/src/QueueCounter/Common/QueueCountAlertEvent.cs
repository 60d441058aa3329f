/*
 * Defines the alert event for a zone, carrying its Id, name and current count together with the
 * event time. Class attributes make it saveable, usable from the HTTP API and listed under the
 * analysers tree, and the field attributes number the three fields 0 to 2. GetDescription shows a
 * localized string followed by the quoted zone name.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Gardalor;
using Gardalor.Events;
using Gardalor.RealTimeFrameProviding;

namespace QueueCounter.Common
{
    [Serializable]
    [EventTreePath(new[] { "EventTree.Analysers" })]
    [EventLocalizedName("Plugins.QueueCounter.QueueCountAlertEventName")]
    [DistributeEventOnArchiveServer]
    [EventSource("35FC4843-AE5F-4954-8C38-B899224ED576")]
    [EventSaveable(EventSaveMode.OnlyEvent, "QueueAlert", EventGenerationFrequency.Momental)]
    [EventIsUsedInHttpApi]
    [GardalorSerializable]
    [Guid("D6F631E7-5F67-420A-9103-99E7AC54E723")]
    public sealed class QueueCountAlertEvent : RawEvent
    {
        public QueueCountAlertEvent(
            Guid zoneId,
            string zoneName,
            int currentCount,
            DateTime eventTime)
        {
            ZoneId = zoneId;
            ZoneName = zoneName;
            CurrentCount = currentCount;
            EventTime = eventTime;
        }

        [EventFieldSaveableOrScenariesUsable(0)]
        [EventFieldIsUsedInHttpApi]
        public string ZoneName;

        // With OptionalField, serialized data lacking this field still loads, leaving ZoneId at
        // Guid.Empty; the zone-description Guid equals the class's EventSource value.
        [OptionalField]
        [EventGuidDescriptionForVideoAnalystZones("35FC4843-AE5F-4954-8C38-B899224ED576")]
        [EventFieldLocalizedName("MacroscopSDK.ZoneDefaultName")]
        [EventFieldSaveableOrScenariesUsable(1)]
        [EventFieldIsUsedInHttpApi]
        public Guid ZoneId;

        [EventFieldLocalizedName("Plugins.QueueCounter.GUI.Report.Count")]
        [EventFieldSaveableOrScenariesUsable(2)]
        [OptionalField]
        [EventFieldIsUsedInHttpApi]
        public readonly int CurrentCount;

        #region RawEvent members

        public override EventTextDescription GetDescription(IToStringConverter converter)
        {
            // For a zone named Zone 1 this gives the localized text followed by : "Zone 1", and a
            // null name gives empty quotes.
            return new EventTextDescription(Localization.Strings.Plugins.QueueCounter.QueueCountAlertEventNameComment + ": \"" + ZoneName + "\"");
        }

        #endregion
    }
}
