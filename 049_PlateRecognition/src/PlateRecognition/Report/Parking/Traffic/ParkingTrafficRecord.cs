/*
 * Immutable record of one plate's stay in a parking zone. The constructor derives the total time
 * in the zone, the overrun beyond the zone's allowed minutes and the exceeded flag from the two
 * times.
 */
using System;
using System.Collections.Generic;
using PlateRecognition.Common;
using PlateRecognition.Settings;

namespace PlateRecognition.Report.Parking.Traffic
{
    public class ParkingTrafficRecord
    {
        public ParkingTrafficRecord(string plateText, DateTime entryTimeUtc, DateTime exitTimeUtc, bool entryTimeIsReal,
            bool exitTimeIsReal, IReadOnlyList<CarGroup> groups, ParkingZoneSettings zoneSettings, Guid channelId)
        {
            PlateText = plateText;
            EntryTimeUtc = entryTimeUtc;
            ExitTimeUtc = exitTimeUtc;
            EntryTimeIsReal = entryTimeIsReal;
            ExitTimeIsReal = exitTimeIsReal;
            Groups = groups;
            ZoneSettings = zoneSettings;
            ChannelId = channelId;
            TotalTimeSpentInZone = ExitTimeUtc - EntryTimeUtc;
            // Records built from a single event pass the same time as both entry and exit, so
            // their total is zero and flagged as not real.
            IsTotalTimeSpentInZoneReal = TotalTimeSpentInZone != TimeSpan.Zero;
            // Example: 95 minutes in a zone allowing 60 gives an overrun of 35 minutes, while 40
            // minutes gives zero.
            var parkingTime = TotalTimeSpentInZone - TimeSpan.FromMinutes(ZoneSettings.MaxAllowedTimeMinutes);
            TimeExceededValue = parkingTime > TimeSpan.Zero ? parkingTime : TimeSpan.Zero;
            // The comparison is strictly greater, so a stay of exactly the allowed minutes is not
            // exceeded.
            ParkingTimeExceeded = TotalTimeSpentInZone.TotalMinutes > ZoneSettings.MaxAllowedTimeMinutes;
        }

        public string PlateText { get; }
        public DateTime EntryTimeUtc { get; }
        public Guid ChannelId { get; }
        public DateTime ExitTimeUtc { get; }
        public bool EntryTimeIsReal { get; }
        public bool ExitTimeIsReal { get; }
        public bool IsTotalTimeSpentInZoneReal { get; }
        public IReadOnlyList<CarGroup> Groups { get; }
        public ParkingZoneSettings ZoneSettings { get; }
        public TimeSpan TimeExceededValue { get; }
        public bool ParkingTimeExceeded { get; }
        public TimeSpan TotalTimeSpentInZone { get; }
    }
}
