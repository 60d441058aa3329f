/*
 * Defines the event that reports a parking zone's capacity state: the zone id, the zone name and
 * whether capacity is exceeded. Its attributes register it for saving, the HTTP API, ONVIF and the
 * events tree. GetDescription builds the localized text shown for it from the zone name and the
 * flag.
 */
using System;
using System.Runtime.InteropServices;
using Gardalor.Events;
using Gardalor.RealTimeFrameProviding;
using StringResources = Localization.Strings;

namespace PlateRecognition.Events
{
    [Serializable]
    [GardalorSerializable]
    [EventSaveable(EventSaveMode.All, "ParkingZonesCapacity", EventGenerationFrequency.OnceInSecond)]
    [Guid("E42E713A-1238-40B2-8A33-BDB298F80D86")]
    [EventSource("B102C212-4E53-3BA0-83A3-E761274BCBA9")]
    [EventIsUsedInHttpApi]
    [EventLocalizedName("AutoVPRSPlugin.EventsViewer.ParkingCapacityEventTitle")]
    [EventTreePath("EventTree.Analysers")]
    public sealed class ParkingZoneCapacityEvent : RawEvent
    {
        [EventVideoAnalystGeneralZones("B102C212-4E53-3BA0-83A3-E761274BCBA9")]
        [EventVideoAnalystGeneralZones("5E779E1C-6AC9-4561-A004-1F4B11760B31")]
        [EventFieldLocalizedName("AutoVPRSPlugin.AutomarshalPluginSettings.ParkingMode")]
        [EventFieldIsUsedInHttpApi("ZoneId")]
        [EventFieldIsUsedInOnvif]
        [EventFieldSaveableOrScenariesUsable(0, true)]
        public readonly Guid ZoneId;

        /// <summary>
        /// Unlike ZoneId, this field is not readonly and can be changed after construction.
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(1, false, true)]
        public string ZoneName;

        [EventFieldLocalizedName("AutoVPRSPlugin.EventsViewer.CapacityReachedParamName")]
        [EventFieldSaveableOrScenariesUsable(2, false, true)]
        [EventFieldIsUsedInHttpApi]
        public bool CapacityExceeded;

        public ParkingZoneCapacityEvent(Guid zoneId, string zoneName, bool capacityExceeded)
        {
            ZoneId = zoneId;
            ZoneName = zoneName;
            CapacityExceeded = capacityExceeded;
        }

        /// <summary>
        /// Fills the localized status format with ZoneName, then appends a space and either the
        /// reached or the not-reached text, depending on CapacityExceeded. For example, a zone
        /// named "North" with CapacityExceeded true gives the status line for North followed by " "
        /// and the reached text.
        /// </summary>
        public override EventTextDescription GetDescription(IToStringConverter converter)
        {
            string res = string.Format(StringResources.AutoVPRSPlugin.EventsViewer.ParkingCapacityStatus, ZoneName);
            return CapacityExceeded ?
                new EventTextDescription(res + " " + StringResources.AutoVPRSPlugin.EventsViewer.ParkingCapacityReached) :
                new EventTextDescription(res + " " + StringResources.AutoVPRSPlugin.EventsViewer.ParkingCapacityNotReached);
        }
    }
}
