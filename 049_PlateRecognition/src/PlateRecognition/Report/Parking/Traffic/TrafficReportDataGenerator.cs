/*
 * Turns archived parking-zone events into stay records, walking them in list order with no sorting
 * here. An In is held per plate until a later Out closes it into a full record. A repeated In or a
 * repeated lone Out turns the older event into a single-point record. Events still held at the end
 * become records running to endTimeUtc, or single-point records. Each candidate must pass the
 * time-window check and a direction-filter flag, and the kept records are sorted by entry time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Archiving;
using Gardalor.RealTimeFrameProviding;
using AutoVPRSPlugin.Core.Events;
using PlateRecognition.Common;
using PlateRecognition.Events;
using PlateRecognition.Settings;

namespace PlateRecognition.Report.Parking.Traffic
{
    public class TrafficReportDataGenerator
    {
        /// <summary>
        /// Zones are keyed by id. Only events whose zone is found here are ever held, so later
        /// indexer lookups by ZoneId find their key.
        /// </summary>
        private readonly Dictionary<Guid, ParkingZoneSettings> _parkingZones;
        /// <summary>
        /// Car records keyed by plate text, read only for their groups.
        /// </summary>
        private readonly Dictionary<string, CarRecord> _carRecords;

        public TrafficReportDataGenerator(Dictionary<Guid, ParkingZoneSettings> parkingZones,
            Dictionary<string, CarRecord> carRecords)
        {
            _parkingZones = parkingZones;
            _carRecords = carRecords;
        }

        public ParkingTrafficReportData ConvertRawEventsToParkingData(IReadOnlyList<IArchiveEvent> eventsList,
            DateTime endTimeUtc, TimeSpan minTime, TimeSpan maxTime, IReadOnlyList<int> dirFilter, bool ovedueOnly)
        {
            // Per plate, eventsIn holds the latest In not yet closed by an Out, and eventsOut
            // holds the latest Out that arrived with no open In. Keys are plate text only, so an
            // In in one zone can be closed by an Out in another.
            var eventsIn = new Dictionary<string, IArchiveEvent>();
            var eventsOut = new Dictionary<string, IArchiveEvent>();

            var res = new List<ParkingTrafficRecord>();

            // With the precedence of && over ||, this is (In and Out) or Unknown or empty
            // filter.
            var needAll = dirFilter.Contains((int) Directions.In) &&
                          dirFilter.Contains((int) Directions.Out)
                          || dirFilter.Contains((int) Directions.Unknown)
                          || dirFilter.Count == 0;
            // Out without In keeps records with a real entry and drops records with no real
            // entry.
            var showRealOnly = dirFilter.Contains((int) Directions.Out) &&
                               !dirFilter.Contains((int) Directions.In);
            // In without Out keeps records with no real entry only.
            var showAbstractOnly = dirFilter.Contains((int) Directions.In) &&
                                   !dirFilter.Contains((int) Directions.Out);

            foreach (var e in eventsList)
            {
                // Raw events of any other type are skipped.
                if (e.RawEvent is ParkingZoneStatusUpdatedEvent raw)
                {
                    var plateText = raw.PlateText;
                    // Events from a zone that is not in the configured zones are skipped.
                    if (!_parkingZones.TryGetValue(raw.ZoneId, out var zon))
                        continue;

                    var groupsFound = GetCarGroups(plateText);

                    // Only In and Out are handled, and any other direction value adds nothing.
                    var direction = (Directions) raw.VehicleDirection;

                    if (direction == Directions.In)
                    {
                        // A second In before any Out closes the older In as a zero-length record
                        // in the older event's zone. The newer In then takes its place.
                        if (eventsIn.ContainsKey(plateText))
                        {
                            var prevEvent = (ParkingZoneStatusUpdatedEvent) eventsIn[plateText].RawEvent;
                            var prevZone = _parkingZones[prevEvent.ZoneId];
                            var record = new ParkingTrafficRecord(plateText, prevEvent.EventTime, prevEvent.EventTime,
                                true, false, groupsFound, prevZone, eventsIn[plateText].ChannelId);
                            // A zero-length record passes only when maxTime is zero, ovedueOnly is
                            // false and minTime is not above zero, because the max and overdue
                            // checks need a positive time.
                            if (TimeSpentInZoneIsAppropriate(record.TotalTimeSpentInZone, minTime, maxTime, ovedueOnly,
                                prevZone)
                                && (showRealOnly || needAll))
                                res.Add(record);

                            eventsIn[plateText] = e;
                        }
                        else
                        {
                            eventsIn.Add(plateText, e);
                        }
                    }
                    else if (direction == Directions.Out)
                    {
                        if (eventsIn.ContainsKey(plateText))
                        {
                            var prevEvent = (ParkingZoneStatusUpdatedEvent) eventsIn[plateText].RawEvent;
                            // The record takes the Out event's zone and channel. A full In-Out
                            // pair is kept only when needAll is set.
                            var record = new ParkingTrafficRecord(plateText, prevEvent.EventTime, raw.EventTime, true,
                                true, groupsFound, zon, e.ChannelId);
                            if (TimeSpentInZoneIsAppropriate(record.TotalTimeSpentInZone, minTime, maxTime, ovedueOnly,
                                zon) && needAll)
                                res.Add(record);

                            // Only the open In is cleared, so a lone Out held earlier for this
                            // plate stays in eventsOut.
                            eventsIn.Remove(plateText);
                        }
                        else if (eventsOut.ContainsKey(plateText))
                        {
                            var prevEvent = (ParkingZoneStatusUpdatedEvent) eventsOut[plateText].RawEvent;
                            // The older lone Out is emitted with no real entry, but with the
                            // current event's zone and channel.
                            var record = new ParkingTrafficRecord(plateText, prevEvent.EventTime, prevEvent.EventTime,
                                false, true, groupsFound, zon, e.ChannelId);
                            if (TimeSpentInZoneIsAppropriate(record.TotalTimeSpentInZone, minTime, maxTime, ovedueOnly,
                                zon) && (showAbstractOnly || needAll))
                                res.Add(record);

                            eventsOut[plateText] = e;
                        }
                        else
                        {
                            eventsOut.Add(plateText, e);
                        }
                    }
                }
            }

            // Example: an In at 08:00 with endTimeUtc 12:00 gives a four-hour record whose exit is
            // not real.
            foreach (var e in eventsIn)
            {
                var raw = (ParkingZoneStatusUpdatedEvent) e.Value.RawEvent;

                var plateText = raw.PlateText;
                var zon = _parkingZones[raw.ZoneId];

                var groupsFound = GetCarGroups(plateText);

                var record = new ParkingTrafficRecord(plateText, raw.EventTime, endTimeUtc,
                    true, false, groupsFound, zon, e.Value.ChannelId);
                if (TimeSpentInZoneIsAppropriate(record.TotalTimeSpentInZone, minTime, maxTime, ovedueOnly, zon)
                    && (showRealOnly || needAll))
                    res.Add(record);
            }

            // Lone Outs left at the end become zero-length records with no real entry.
            foreach (var e in eventsOut)
            {
                var raw = (ParkingZoneStatusUpdatedEvent) e.Value.RawEvent;

                var plateText = raw.PlateText;
                var zon = _parkingZones[raw.ZoneId];

                var groupsFound = GetCarGroups(plateText);

                var record = new ParkingTrafficRecord(plateText, raw.EventTime, raw.EventTime,
                    false, true, groupsFound, zon, e.Value.ChannelId);
                if (TimeSpentInZoneIsAppropriate(record.TotalTimeSpentInZone, minTime, maxTime, ovedueOnly, zon)
                    && (showAbstractOnly || needAll))
                    res.Add(record);
            }

            // List.Sort is not stable, so records with equal entry times may come out in any
            // order.
            res.Sort((x, y) => x.EntryTimeUtc.CompareTo(y.EntryTimeUtc));
            return new ParkingTrafficReportData(res, null);
        }

        /// <summary>
        /// Returns the Groups of this plate's car record, or a new empty list when the plate has no
        /// record.
        /// </summary>
        private IReadOnlyList<CarGroup> GetCarGroups(string plateText)
        {
            var res = new List<CarGroup>();

            if (_carRecords.ContainsKey(plateText))
                res = _carRecords[plateText].Groups;

            return res;
        }

        private bool TimeSpentInZoneIsAppropriate(TimeSpan timeInZone, TimeSpan minTime, TimeSpan maxTime,
            bool ovedueOnly, ParkingZoneSettings zone)
        {
            // A zero min or max means no bound on that side. Example: with min 10 min, max 120
            // min, limit 60 and overdue only, 90 min passes, 45 min fails the overdue check and 0
            // fails the max check.
            var isMinTimePassed = minTime.TotalMinutes == 0 || timeInZone >= minTime;
            var isMaxTimePassed = maxTime.TotalMinutes == 0 ||
                                  (timeInZone <= maxTime && timeInZone > TimeSpan.Zero);
            var isOvedueTimePassed = !ovedueOnly || (timeInZone != TimeSpan.Zero &&
                                                     timeInZone.TotalMinutes > zone.MaxAllowedTimeMinutes);
            return isMinTimePassed && isMaxTimePassed && isOvedueTimePassed;
        }
    }
}
