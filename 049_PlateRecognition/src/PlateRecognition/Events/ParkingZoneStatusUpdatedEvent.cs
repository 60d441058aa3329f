/*
 * Defines the event that reports a vehicle's status in a parking zone: the plate text, the
 * direction, the parking time, whether that time was exceeded, the zone's current count and
 * whether the plate was identified. The constructor converts its arguments into storable forms and
 * sets EventTime from the frame time. The plate is stored as a char array behind the PlateText
 * property, which returns a localized placeholder when no text is stored.
 */
using System;
using System.Runtime.InteropServices;
using Gardalor.Events;
using Gardalor.RealTimeFrameProviding;
using AutoVPRSPlugin.Core.Events;
using StringResources = Localization.Strings;

namespace PlateRecognition.Events
{
    [EventLocalizedName("AutoVPRSPlugin.PlateEvent.ParkingZoneUpdatedEventName")]
    [EventSource("B102C212-4E53-3BA0-83A3-E761274BCBA9")]
    [EventSource("5E779E1C-6AC9-4561-A004-1F4B11760B31")]
    [EventTreePath("EventTree.Analysers", "EventTree.AutoVPRSPlugin")]
    [DistributeEventOnArchiveServer(false, true)]
    [Serializable]
    [GardalorSerializable]
    [EventSaveable(EventSaveMode.OperativeArchive, "ParkingZoneStatusUpdated", EventGenerationFrequency.OnceInSecond)]
    [Guid("A6452CC8-163B-4F82-B088-61B009D71828")]
    [EventIsUsedInHttpApi]
    public class ParkingZoneStatusUpdatedEvent : RawEvent
    {
        [EventVideoAnalystGeneralZones("B102C212-4E53-3BA0-83A3-E761274BCBA9")]
        [EventVideoAnalystGeneralZones("5E779E1C-6AC9-4561-A004-1F4B11760B31")]
        [EventFieldIsUsedInOnvif]
        [EventFieldSaveableOrScenariesUsable(0, false)]
        [EventFieldLocalizedName("AutoVPRSPlugin.AutomarshalPluginSettings.ParkingMode")]
        [EventFieldIsUsedInHttpApi("ZoneId")]
        public readonly Guid ZoneId;

        [EventFieldLocalizedName("AutoVPRSPlugin.PlateEvent.PlateText")]
        [EventFieldIsUsedInOnvif]
        [EventFieldSaveableOrScenariesUsable(1, true)]
        [EventFieldIsUsedInHttpApi]
        private char[] plateText;

        [EventFieldIsUsedInOnvif]
        [EventFieldLocalizedName("AutoVPRSPlugin.Archive.Direction")]
        [EventEnumDescriptionForIntField(typeof(Directions))]
        [EventFieldSaveableOrScenariesUsable(2, false)]
        [EventFieldIsUsedInHttpApi("VehicleDirection")]
        public readonly int VehicleDirection;

        [EventFieldLocalizedName("AutoVPRSPlugin.EventsViewer.ParkingTimeSec")]
        [EventFieldIsUsedInOnvif]
        [EventFieldSaveableOrScenariesUsable(3, false)]
        [EventFieldIsUsedInHttpApi("ParkingTimeSec")]
        public readonly double ParkingTimeSec;

        [EventFieldLocalizedName("AutoVPRSPlugin.EventsViewer.ParkingTimeExceeded")]
        [EventFieldSaveableOrScenariesUsable(4, false)]
        [EventFieldIsUsedInOnvif]
        [EventFieldIsUsedInHttpApi("ParkingTimeExceeded")]
        public readonly bool ParkingTimeExceeded;

        [EventFieldIsUsedInOnvif]
        [EventFieldSaveableOrScenariesUsable(5, false)]
        [EventFieldIsUsedInHttpApi("CurrentCount")]
        public readonly int CurrentCount;

        [EventFieldIsUsedInOnvif]
        [EventFieldSaveableOrScenariesUsable(6, false)]
        [EventFieldIsUsedInHttpApi("IsIdentified")]
        public readonly bool IsIdentified;

        /// <summary>
        /// Direction is stored as its int value and parking time as total seconds, so a TimeSpan of
        /// 1 min 30 s becomes 90.0. EventTime takes frameTimeUtc, not the moment the event object
        /// is built.
        /// </summary>
        public ParkingZoneStatusUpdatedEvent(string plateText, Guid zoneId, Directions vehicleDirection, TimeSpan parkingTime, bool parkingTimeExceeded, int currentCount, bool isIdentified,
            DateTime frameTimeUtc)
        {
            PlateText = plateText;
            ZoneId = zoneId;
            VehicleDirection = (int)vehicleDirection;
            ParkingTimeSec = parkingTime.TotalSeconds;
            ParkingTimeExceeded = parkingTimeExceeded;
            CurrentCount = currentCount;
            IsIdentified = isIdentified;
            EventTime = frameTimeUtc;
        }

        public string PlateText
        {
            get
            {
                // Passing a null char array to new string yields an empty string, so an unset
                // plate reaches the placeholder branch below.
                string res = new string(plateText);
                if (res == "")
                {
                    return StringResources.AutoVPRSPlugin.PlateEvent.UnrecognizedPlateText;
                }
                return res;
            }
            // Null and empty input are both stored as null, so reading either back returns the
            // unrecognized-plate placeholder.
            set => plateText = (!string.IsNullOrEmpty(value) ? value.ToCharArray() : null);
        }
    }
}
