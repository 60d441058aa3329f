/*
 * Turns a list of archived parking-zone count events into three report views that all share one
 * filtered input. The general view splits each zone's events into consecutive time cells and
 * counts a rise in the zone's count as an entry and any other change as an exit. It then merges
 * cells of different zones that cover the same time range. The detailed view keeps one row per
 * event, with the zone name and the car groups looked up by plate text. The compact view buckets
 * all zones' events into step-sized cells and adds up each zone's highest count per cell,
 * borrowing a neighbouring cell's value for zones that have no event in that cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.RealTimeFrameProviding;
using PlateRecognition.Common;
using PlateRecognition.Events;
using PlateRecognition.Settings;
using AutoVPRSPlugin.Core.Events;

namespace PlateRecognition.Report.Parking.Counting
{
    /// <summary>
    /// Builds the three report views from one list of parking-zone events. Every event's raw event
    /// must be a ParkingZoneStatusUpdatedEvent, or the casts throw; events of a zone that is not a
    /// key of the zone map are skipped.
    /// </summary>
    public class CountingReportDataGenerator
    {
        /// <summary>
        /// Zone settings keyed by zone id. They supply the zone names, and zone updates for an id
        /// missing here are dropped before any view is built.
        /// </summary>
        readonly Dictionary<Guid, ParkingZoneSettings> _parkingZones;
        /// <summary>
        /// Car records keyed by plate text, read only to attach car groups to detailed rows.
        /// </summary>
        readonly Dictionary<string, CarRecord> _carRecords;

        /// <summary>
        /// Both dictionaries are kept by reference, so changes the caller makes later are seen by
        /// later conversions.
        /// </summary>
        public CountingReportDataGenerator(Dictionary<Guid, ParkingZoneSettings> parkingZones, Dictionary<string, CarRecord> carRecords)
        {
            _parkingZones = parkingZones;
            _carRecords = carRecords;
        }

        /// <summary>
        /// Filters the events once and hands the same list to all three builders, so every view
        /// sees exactly the same events. chartStep sets the cell width for the general and compact
        /// views and has no effect on the detailed view.
        /// </summary>
        public ParkingCountingReportData ConvertRawEventsToParkingData(IReadOnlyList<IArchiveEvent> eventsList, ChartStep chartStep)
        {
            // Keeps an event unless it is a zone update for a zone that is not a key of
            // _parkingZones. This lets the builders below index _parkingZones by ZoneId without
            // checking first.
            eventsList = eventsList.Where(e => !(e.RawEvent is ParkingZoneStatusUpdatedEvent raw) || _parkingZones.ContainsKey(raw.ZoneId)).ToList();
            IReadOnlyList<ParkingCountingGeneralRecord> generalRecords = CreateGeneralRecords(eventsList, chartStep);
            IReadOnlyList<ParkingCountingDetailedRecord> detailedRecords = CreateDetailedRecords(eventsList);
            IReadOnlyList<ParkingCountingCompactRecord> compactRecords = CreateCompactRecords(eventsList, chartStep);
            return new ParkingCountingReportData(generalRecords, detailedRecords, compactRecords);
        }

        /// <summary>
        /// Groups events by zone and builds per-cell records for each zone. It then folds the
        /// records of all zones into one map keyed by the record hash, which depends only on
        /// TimeFrom and TimeTo.
        /// </summary>
        private IReadOnlyList<ParkingCountingGeneralRecord> CreateGeneralRecords(IReadOnlyList<IArchiveEvent> eventsList, ChartStep chartStep)
        {
            var zoneEntriesMap = eventsList
                .Select(av => (ParkingZoneStatusUpdatedEvent)av.RawEvent)
                .GroupBy((ev) => ev.ZoneId)
                .ToDictionary((g) => g.Key, (g) => g);
            // Keyed by record hash: two zones whose cells both run from 10:00 to 11:00 land on the
            // same key and become one record.
            var recordMap = new Dictionary<int, ParkingCountingGeneralRecord>();
            foreach (Guid id in zoneEntriesMap.Keys)
            {
                IReadOnlyList<ParkingCountingGeneralRecord> entriesForZone = ProcessZoneForGeneralReportEntries(chartStep, id, zoneEntriesMap);
                foreach (ParkingCountingGeneralRecord record in entriesForZone)
                {
                    int hashKey = record.GetHashCode();
                    if (recordMap.ContainsKey(hashKey))
                    {
                        // A new record is built because record properties are read-only. Zone
                        // names are appended in zone processing order and counts are added, so
                        // zone A with in 2/out 1 plus zone B with in 0/out 3 gives in 2/out 4.
                        ParkingCountingGeneralRecord existingRecord = recordMap[hashKey];
                        List<string> resultZoneNames = existingRecord.ZoneNames.Concat(record.ZoneNames).ToList();
                        var resultRecord = new ParkingCountingGeneralRecord(
                            existingRecord.TimeFrom,
                            existingRecord.TimeTo,
                            resultZoneNames,
                            existingRecord.InCount + record.InCount,
                            existingRecord.OutCount + record.OutCount);
                        recordMap[hashKey] = resultRecord;
                    }
                    else
                    {
                        recordMap.Add(hashKey, record);
                    }
                }
            }
            // An empty input has no zones and yields an empty list.
            return recordMap.Values.ToList();
        }

        /// <summary>
        /// Builds one general record per cell of a single zone. It picks the cell-matching and
        /// cell-start rules for the step, groups the zone's events into cells, then counts entries
        /// and exits in each cell.
        /// </summary>
        private IReadOnlyList<ParkingCountingGeneralRecord> ProcessZoneForGeneralReportEntries(ChartStep chartStep, Guid id, Dictionary<Guid, IGrouping<Guid, ParkingZoneStatusUpdatedEvent>> zoneEntriesMap)
        {
            TimeSpan stepTimeSpan; // for Day, Hour, Ten minutes, Minute options: interval to increment time to go to next cell
            string zoneName = _parkingZones[id].ZoneName;
            var entriesForZone = zoneEntriesMap[id].ToList();
            Dictionary<int, List<ParkingZoneStatusUpdatedEvent>> recordsGroupedByTime;
            Dictionary<int, DateTime> beginTimeForCellId;
            Func<DateTime, DateTime> getNextCellStartTime;
            switch (chartStep)
            {
                case ChartStep.Minute:
                    stepTimeSpan = TimeSpan.FromMinutes(1);
                    getNextCellStartTime = (timeStart) => timeStart + stepTimeSpan;
                    
                    // Neighbouring events share a cell when their minute fields match and they are
                    // less than a minute apart. The second test splits 10:05:50 and 11:05:10,
                    // whose minute fields match although they are an hour apart.
                    Func<DateTime, DateTime, bool> isSameMinuteCell = (time1, time2) => time1.Minute == time2.Minute
                        && time2 - time1 < stepTimeSpan;
                    Func<DateTime, DateTime> getMinuteCellStartTime = (time) => new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, 0, time.Kind);
                    
                    AggregateByCell(entriesForZone, isSameMinuteCell, getMinuteCellStartTime, out recordsGroupedByTime, out beginTimeForCellId);
                    break;
                case ChartStep.TenMinutes:
                    stepTimeSpan = TimeSpan.FromMinutes(10);
                    getNextCellStartTime = (timeStart) => timeStart + stepTimeSpan;
                    
                    // Minute / 10 puts minutes 0-9 in slot 0, 10-19 in slot 1 and so on, so 10:12
                    // and 10:19 share a cell, but 10:19 and 10:21 do not.
                    Func<DateTime, DateTime, bool> isSameTenMinuteCell = (time1, time2) => time1.Minute / 10 == time2.Minute / 10
                        && time2 - time1 < stepTimeSpan;
                    // Integer division truncates, so an event at 10:37 gets a cell start of 10:30.
                    Func<DateTime, DateTime> getTenMinuteCellStartTime = (time) => new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute / 10 * 10, 0, time.Kind);
                    
                    AggregateByCell(entriesForZone, isSameTenMinuteCell, getTenMinuteCellStartTime, out recordsGroupedByTime, out beginTimeForCellId);
                    break;
                case ChartStep.Hour:
                    stepTimeSpan = TimeSpan.FromHours(1);
                    getNextCellStartTime = (timeStart) => timeStart + stepTimeSpan;
                    
                    Func<DateTime, DateTime, bool> isSameHourCell = (time1, time2) => time1.Hour == time2.Hour
                        && time2 - time1 < stepTimeSpan;
                    Func<DateTime, DateTime> getHourCellStartTime = (time) => new DateTime(time.Year, time.Month, time.Day, time.Hour, 0, 0, time.Kind);
                    
                    AggregateByCell(entriesForZone, isSameHourCell, getHourCellStartTime, out recordsGroupedByTime, out beginTimeForCellId);
                    break;
                case ChartStep.Day:
                    stepTimeSpan = TimeSpan.FromDays(1);
                    getNextCellStartTime = (timeStart) => timeStart + stepTimeSpan;
                    
                    // Requires the same day of month and less than a day apart, so the same date
                    // in two different months is never merged.
                    Func<DateTime, DateTime, bool> isSameDayCell = (time1, time2) => time1.Day == time2.Day
                                        && time2 - time1 < stepTimeSpan;
                    Func<DateTime, DateTime> getDayCellStartTime = (time) => new DateTime(time.Year, time.Month, time.Day, 0, 0, 0, time.Kind);
                    
                    AggregateByCell(entriesForZone, isSameDayCell, getDayCellStartTime, out recordsGroupedByTime, out beginTimeForCellId);
                    break;
                case ChartStep.Month:
                    // Months differ in length, so this step uses AddMonths instead of a fixed
                    // stepTimeSpan and matches by calendar month and year rather than by elapsed
                    // time.
                    getNextCellStartTime = (timeStart) => timeStart.AddMonths(1);
                    
                    Func<DateTime, DateTime, bool> isMonthCell = (time1, time2) => time1.Month == time2.Month
                                        && time1.Year == time2.Year;
                    Func<DateTime, DateTime> getMonthCellStartTime = (time) => new DateTime(time.Year, time.Month, 1, 0, 0, 0, time.Kind);
                    AggregateByCell(entriesForZone, isMonthCell, getMonthCellStartTime, out recordsGroupedByTime, out beginTimeForCellId);
                    break;
                default:
                    // Any step value not listed above ends here; the throw also leaves the out
                    // variables and getNextCellStartTime definitely assigned on every path that
                    // continues.
                    throw new ArgumentOutOfRangeException("chartStep", chartStep, "unknown chart step in CountingReport data generator");
            }
            var entriesList = new List<ParkingCountingGeneralRecord>();
            // Cell ids from AggregateByCell run 0, 1, 2 without gaps, so kvp.Key - 1 is always the
            // preceding cell when the key is above 0.
            foreach (var kvp in recordsGroupedByTime)
            {
                List<ParkingZoneStatusUpdatedEvent> events = kvp.Value;
                int inCount = 0;
                int outCount = 0;
                // Each event is compared with the zone's event before it, taken from the previous
                // cell for a cell's first event, so a change counts in the later event's cell. An
                // unchanged or falling count counts as an exit.
                for (int i = 0; i < events.Count; i++)
                {
                    ParkingZoneStatusUpdatedEvent previous = i > 0
                        ? events[i - 1]
                        : (recordsGroupedByTime.ContainsKey(kvp.Key - 1) ? recordsGroupedByTime[kvp.Key - 1].Last() : null);
                    // Only the first event of cell 0, the zone's earliest, has no predecessor, and
                    // it counts neither way. Example: counts 5, 6 in cell 0 and 4 in cell 1 give
                    // cell 0 in 1/out 0 and cell 1 in 0/out 1.
                    if (previous == null)
                    {
                        continue;
                    }
                    if (previous.CurrentCount < events[i].CurrentCount)
                    {
                        inCount++;
                    }
                    else
                    {
                        outCount++;
                    }
                }
                // TimeFrom is the start of the step that contains the cell's first event, and
                // TimeTo is one step later. An hour cell whose first event is at 10:42 spans 10:00
                // to 11:00.
                DateTime entryTimeFrom = beginTimeForCellId[kvp.Key];
                DateTime entryTimeTo = getNextCellStartTime(entryTimeFrom);

                var record = new ParkingCountingGeneralRecord(entryTimeFrom, entryTimeTo, new List<string> { zoneName }, inCount, outCount);
                entriesList.Add(record);
            }
            return entriesList;
        }

        /// <summary>
        /// Events are expected to be in time order: cells are only split where two neighbours
        /// differ. Every event of the zone, the last included, is added to a cell.
        /// </summary>
        static void AggregateByCell(
            List<ParkingZoneStatusUpdatedEvent> entriesForZone,
            Func<DateTime, DateTime, bool> isSameCell,
            Func<DateTime, DateTime> getCellStartTime,
            out Dictionary<int, List<ParkingZoneStatusUpdatedEvent>> recordsGroupedByTime,
            out Dictionary<int, DateTime> beginTimeForCellId)
        {
            // Both outputs are filled in step: a cell id gets its event list and its start time
            // when its first event is seen.
            recordsGroupedByTime = new Dictionary<int, List<ParkingZoneStatusUpdatedEvent>>();
            beginTimeForCellId = new Dictionary<int, DateTime>();
            int cellId = 0;
            for (int i = 0; i < entriesForZone.Count; i++)
            {
                // True only for the first event and right after cellId was advanced.
                if (!recordsGroupedByTime.ContainsKey(cellId))
                {
                    DateTime currentTime = entriesForZone[i].EventTime;
                    DateTime cellStartTime = getCellStartTime(currentTime);
                    beginTimeForCellId.Add(cellId, cellStartTime);
                    recordsGroupedByTime.Add(cellId, new List<ParkingZoneStatusUpdatedEvent>());
                }
                recordsGroupedByTime[cellId].Add(entriesForZone[i]);
                // Each event is compared only with the next one. A zone with one event forms a
                // single cell, and an empty list leaves both maps empty.
                if (i + 1 < entriesForZone.Count && !isSameCell(entriesForZone[i].EventTime, entriesForZone[i + 1].EventTime))
                {
                    cellId++;
                }
            }
        }

        /// <summary>
        /// Produces one row per zone update in input order, holding the count as that event
        /// reported it rather than a computed value.
        /// </summary>
        private IReadOnlyList<ParkingCountingDetailedRecord> CreateDetailedRecords(IReadOnlyList<IArchiveEvent> eventsList)
        {
            var entriesList = new List<ParkingCountingDetailedRecord>();
            foreach (IArchiveEvent archiveEvent in eventsList)
            {
                var ev = archiveEvent.RawEvent as ParkingZoneStatusUpdatedEvent;
                if (ev != null)
                {
                    DateTime timeStamp = ev.EventTime;
                    // The filter in ConvertRawEventsToParkingData ensures ZoneId is a key here.
                    string zoneName = _parkingZones[ev.ZoneId].ZoneName;
                    int currentCount = ev.CurrentCount;
                    string plateText = ev.PlateText;
                    IReadOnlyList<CarGroup> carGroups = GetCarGroups(plateText);
                    // The cast goes by numeric value, with no range check.
                    Directions direction = (Directions)ev.VehicleDirection;
                    var record = new ParkingCountingDetailedRecord(timeStamp, zoneName, currentCount, plateText, carGroups, direction);
                    entriesList.Add(record);
                }
            }
            return entriesList;
        }

        /// <summary>
        /// Returns the stored record's own Groups list for a known plate and a new empty list
        /// otherwise. plateText must not be null, since Dictionary.ContainsKey throws on a null
        /// key.
        /// </summary>
        private IReadOnlyList<CarGroup> GetCarGroups(string plateText)
        {
            var groups = new List<CarGroup>();
            if (_carRecords.ContainsKey(plateText))
            {
                groups = _carRecords[plateText].Groups;
            }
            return groups;
        }

        /// <summary>
        /// Adds up each zone's peak count per step-sized cell and expects events in time order,
        /// because the first and last events set the range. Example, Hour step: A=3 at 10:15, B=5
        /// at 10:40 and A=4 at 12:05 give boundaries 11:00, 12:00, 13:00, 12:05. Cell 0 holds A=3
        /// and B=5, cell 2 holds A=4, and cell 1 is never created. The output is (11:00, 8) and
        /// (13:00, 9), where B=5 is borrowed from cell 0.
        /// </summary>
        static IReadOnlyList<ParkingCountingCompactRecord> CreateCompactRecords(IReadOnlyList<IArchiveEvent> eventsList, ChartStep chartStep)
        {
            if (eventsList.Count == 0)
            {
                return new List<ParkingCountingCompactRecord>();
            }
            // A single event needs no cells: its own time and count form the only record.
            if (eventsList.Count < 2)
            {
                var singleEvent = (ParkingZoneStatusUpdatedEvent)eventsList[0].RawEvent;
                DateTime timeStampUtc = singleEvent.EventTime;
                int carCount = singleEvent.CurrentCount;
                var singleRecord = new ParkingCountingCompactRecord(timeStampUtc, carCount);
                return new List<ParkingCountingCompactRecord> { singleRecord };
            }

            DateTime minDateUtc = eventsList[0].RawEvent.EventTime;
            DateTime maxDateUtc = eventsList.Last().RawEvent.EventTime;
            List<DateTime> cells = CreateCellsForCompactReport(minDateUtc, maxDateUtc, chartStep);
            int currentCellNum = 0;
            // Cell 0 exists from the start for events before the first boundary, which lies one
            // step past the start of the first event's step.
            var cellValues = new Dictionary<int, Dictionary<Guid, int>>(){ { currentCellNum, new Dictionary<Guid, int>() } }; // cell#, zoneId, value
            var allZoneIds = new HashSet<Guid>();
            for (int i = 0; i < eventsList.Count; i++)
            {
                var ev = eventsList[i].RawEvent as ParkingZoneStatusUpdatedEvent;
                if (ev == null)
                {
                    continue;
                }
                DateTime timeStamp = ev.EventTime;
                Guid zoneId = ev.ZoneId;
                int value = ev.CurrentCount;
                allZoneIds.Add(zoneId);
                // When an event passes the current boundary it jumps straight to the first cell
                // whose boundary lies after it, so empty cells between are never created. Such a
                // cell always exists, since the boundaries extend past the last event.
                if (timeStamp >= cells[currentCellNum])
                {
                    currentCellNum = cells.FindIndex((cellTime) => cellTime > timeStamp);
                    cellValues.Add(currentCellNum, new Dictionary<Guid, int>());
                }
                if (cellValues[currentCellNum].ContainsKey(zoneId))
                {
                    // Within a cell a zone keeps its highest count, so counts 4, 7, 5 in one hour
                    // report 7.
                    cellValues[currentCellNum][zoneId] = Math.Max(cellValues[currentCellNum][zoneId], value);
                }
                else
                {
                    cellValues[currentCellNum].Add(zoneId, value);
                }
            }
            var resultRecords = new List<ParkingCountingCompactRecord>();
            // Runs up to the last cell used. Skipped cell ids have no entry and produce no record.
            for (int cellId = 0; cellId <= currentCellNum; cellId++)
            {
                if (cellValues.ContainsKey(cellId))
                {
                    Dictionary<Guid, int> cell = cellValues[cellId];
                    int cellValue = 0;
                    // Every zone seen anywhere adds to every produced cell, so a zone with no
                    // event in a cell still contributes a count.
                    foreach (Guid zoneId in allZoneIds)
                    {
                        if (cell.ContainsKey(zoneId))
                        {
                            cellValue += cell[zoneId];
                        }
                        else
                        {
                            cellValue += FindNearestValueInCells(cellValues, cellId, zoneId);
                        }
                    }
                    // The record is stamped with the cell's end boundary, not its start.
                    var record = new ParkingCountingCompactRecord(cells[cellId], cellValue);
                    resultRecords.Add(record);
                }
            }
            return resultRecords;
        }

        /// <summary>
        /// Looks backward first, so a zone with no event in the cell keeps its last known count.
        /// Only when the zone has no earlier value does it take the nearest later one. Every zone
        /// passed in from CreateCompactRecords was stored in some cell, so the final throw is not
        /// reached from there.
        /// </summary>
        private static int FindNearestValueInCells(Dictionary<int, Dictionary<Guid, int>> cellValues, int currentCellNum, Guid zoneId)
        {
            for (int cellId = currentCellNum - 1; cellId >= 0; cellId--)
            {
                if (cellValues.ContainsKey(cellId))
                {
                    Dictionary<Guid, int> cell = cellValues[cellId];
                    if (cell.ContainsKey(zoneId))
                    {
                        return cell[zoneId];
                    }
                }
            }
            // Serves as the upper bound for the forward search because cell ids can have gaps.
            int maxCellId = cellValues.Keys.Max();
            for (int cellId = currentCellNum + 1; cellId <= maxCellId; cellId++)
            {
                if (cellValues.ContainsKey(cellId))
                {
                    Dictionary<Guid, int> cell = cellValues[cellId];
                    if (cell.ContainsKey(zoneId))
                    {
                        return cell[zoneId];
                    }
                }
            }
            throw new ArgumentOutOfRangeException("zoneId", "Could not find values for zone in any cell");
        }

        /// <summary>
        /// Builds end boundaries. Each pass truncates to the start of the current step and advances
        /// one step, so the first boundary is the start of the step after minDateUtc. The loop
        /// stops after the first boundary later than maxDateUtc, and maxDateUtc itself is appended
        /// after it, so the last element is smaller than the one before it. DateTimeKind is carried
        /// over from the input.
        /// </summary>
        static List<DateTime> CreateCellsForCompactReport(DateTime minDateUtc, DateTime maxDateUtc, ChartStep chartStep)
        {
            var cells = new List<DateTime>();
            DateTime timeStartUtc = minDateUtc;
            // The do-while yields at least one boundary even when minDateUtc equals maxDateUtc.
            do
            {
                switch (chartStep)
                {
                    case ChartStep.Minute:
                        var minuteStart = new DateTime(timeStartUtc.Year, timeStartUtc.Month, timeStartUtc.Day, timeStartUtc.Hour, timeStartUtc.Minute, 0, timeStartUtc.Kind);
                        timeStartUtc = minuteStart.AddMinutes(1);
                        break;
                    case ChartStep.TenMinutes:
                        var tenMinutesStart = new DateTime(timeStartUtc.Year, timeStartUtc.Month, timeStartUtc.Day, timeStartUtc.Hour, timeStartUtc.Minute / 10 * 10, 0, timeStartUtc.Kind);
                        timeStartUtc = tenMinutesStart.AddMinutes(10);
                        break;
                    case ChartStep.Hour:
                        var hourStart = new DateTime(timeStartUtc.Year, timeStartUtc.Month, timeStartUtc.Day, timeStartUtc.Hour, 0, 0, timeStartUtc.Kind);
                        timeStartUtc = hourStart.AddHours(1);
                        break;
                    case ChartStep.Day:
                        var dayStart = new DateTime(timeStartUtc.Year, timeStartUtc.Month, timeStartUtc.Day, 0, 0, 0, timeStartUtc.Kind);
                        timeStartUtc = dayStart.AddDays(1);
                        break;
                    case ChartStep.Month:
                        // Day is set to 1 before AddMonths, so a start on the 31st is not clamped
                        // to a shorter month's last day.
                        var monthStart = new DateTime(timeStartUtc.Year, timeStartUtc.Month, 1, 0, 0, 0, timeStartUtc.Kind);
                        timeStartUtc = monthStart.AddMonths(1);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("chartStep", chartStep, "unknown chart step in CountingReport data generator");
                }
                cells.Add(timeStartUtc);
            } while (timeStartUtc <= maxDateUtc);
            cells.Add(maxDateUtc);
            return cells;
        }
    }
}
