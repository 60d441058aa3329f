/*
 * Defines the event that records a change in a parking zone's count: the zone, the old and new
 * count, and whether the change was a manual reset. All data fields are readonly and are set once
 * in the constructor, while attributes expose them for saving, the HTTP API and ONVIF.
 * GetDescription chooses between a detailed manual text and a short automatic one.
 */
using System;
using System.Runtime.InteropServices;
using Gardalor.Events;
using Gardalor.RealTimeFrameProviding;
using StringResources = Localization.Strings;

namespace PlateRecognition.Events
{
    [EventLocalizedName("AutoVPRSPlugin.PlateEvent.ParkingZoneCountChangedEventName")]
    [EventSource("B102C212-4E53-3BA0-83A3-E761274BCBA9")]
    [EventSource("5E779E1C-6AC9-4561-A004-1F4B11760B31")]
    [EventTreePath("EventTree.Analysers", "EventTree.AutoVPRSPlugin")]
    [DistributeEventOnArchiveServer(false, true)]
    [Serializable]
    [GardalorSerializable]
    [EventSaveable(EventSaveMode.All, "ParkingZoneCountChanged", EventGenerationFrequency.OnceInSecond)]
    [Guid("779EC56D-37C0-43C5-A782-5AD78E65CD6F")]
    public class ParkingZoneCountChangedEvent : RawEvent
    {
        [EventVideoAnalystGeneralZones("B102C212-4E53-3BA0-83A3-E761274BCBA9")]
        [EventVideoAnalystGeneralZones("5E779E1C-6AC9-4561-A004-1F4B11760B31")]
        [EventFieldLocalizedName("AutoVPRSPlugin.AutomarshalPluginSettings.ParkingMode")]
        [EventFieldIsUsedInHttpApi("ZoneId")]
        [EventFieldIsUsedInOnvif]
        [EventFieldSaveableOrScenariesUsable(0, true)]
        public readonly Guid ZoneId;

        [EventFieldSaveableOrScenariesUsable(1, false, true)]
        [EventFieldIsUsedInOnvif]
        [EventFieldIsUsedInHttpApi("ZoneName")]
        public readonly string ZoneName;

        [EventFieldLocalizedName("AutoVPRSPlugin.EventsViewer.OldCount")]
        [EventFieldSaveableOrScenariesUsable(2, false, true)]
        [EventFieldIsUsedInOnvif]
        [EventFieldIsUsedInHttpApi("OldCount")]
        public readonly int OldCount;

        [EventFieldLocalizedName("AutoVPRSPlugin.EventsViewer.InitCount")]
        [EventFieldSaveableOrScenariesUsable(3, false, true)]
        [EventFieldIsUsedInOnvif]
        [EventFieldIsUsedInHttpApi("NewCount")]
        public readonly int NewCount;

        [EventFieldLocalizedName("AutoVPRSPlugin.EventsViewer.ManualReset")]
        [EventFieldSaveableOrScenariesUsable(4, false, true)]
        [EventFieldIsUsedInOnvif]
        [EventFieldIsUsedInHttpApi("ManualReset")]
        public readonly bool ManualReset;

        public ParkingZoneCountChangedEvent(Guid zoneId, string zoneName, int oldCount, int newCount, bool manualReset)
        {
            ZoneId = zoneId;
            ZoneName = zoneName;
            OldCount = oldCount;
            NewCount = newCount;
            ManualReset = manualReset;
        }

        /// <summary>
        /// A manual reset lists the old and new counts and, when the base event's Comment is
        /// non-empty, adds it on a new line after the localized comment label. An automatic change
        /// mentions only the zone name. Example: a manual reset of zone "A" from 12 to 0 gives the
        /// manual text for A, then " &lt;old-count label&gt; 12." and then " &lt;initial-count
        /// label&gt; 0".
        /// </summary>
        public override EventTextDescription GetDescription(IToStringConverter converter)
        {
            string description;

            if (ManualReset)
            {
                description = string.Format(StringResources.AutoVPRSPlugin.EventsViewer.SetZoneCountManual, ZoneName);
                description += string.Format(" {0} {1}.", StringResources.AutoVPRSPlugin.EventsViewer.OldCount, OldCount);
                // NewCount is shown under the InitCount resource label, with no trailing period,
                // unlike the old count.
                description += string.Format(" {0} {1}", StringResources.AutoVPRSPlugin.EventsViewer.InitCount, NewCount);

                if (!string.IsNullOrEmpty(Comment))
                {
                    description += Environment.NewLine + StringResources.Configurator.PermissionsEditor.Comment + ": " + Comment;
                }
            }
            else
            {
                description = string.Format(StringResources.AutoVPRSPlugin.EventsViewer.SetZoneCountAutomatic, ZoneName);
            }

            return new EventTextDescription(description);
        }
    }
}
