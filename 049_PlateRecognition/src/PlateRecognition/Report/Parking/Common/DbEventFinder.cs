/*
 * Collects archive events for a time window across several filter option sets. FillGroupOptions
 * splits a car-id list into option sets of at most CarIdsPartSize ids and appends them to the
 * caller's list. GetAllEventsInTimePeriod then pages through each set, each with its own resume
 * time, and merges everything into one list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.RealTimeFrameProviding;
using AutoVPRSPlugin.Core.Db;

namespace PlateRecognition.Report.Parking.Common
{
    public static class DbEventFinder
    {
        private const int CarIdsPartSize = 20;

        /// <summary>
        /// Pages forward: each round queries every option set from its own begin time, then resumes
        /// that option set 1 ms after its latest collected event. Stops on the first empty round.
        /// </summary>
        public static List<IArchiveEvent> GetAllEventsInTimePeriod(IArchiveEventsReader reader,
            SelectedItemsStrict<Guid> channels, Guid eventId, List<RawQueryOptions> queryOptionsList, DateTime beginTimeUtc, DateTime endTimeUtc)
        {
            var res = new List<IArchiveEvent>();
            // One resume time per option set, index-aligned with queryOptionsList, all starting at
            // beginTimeUtc.
            var beginTimes = queryOptionsList.Select(o => beginTimeUtc).ToList();

            var more = true;
            while (more)
            {
                var chunkResult = new List<IArchiveEvent>(1000 * queryOptionsList.Count);

                for (var i = 0; i < queryOptionsList.Count; i++)
                {
                    var options = queryOptionsList[i];
                    var result = reader.FindSpecialEvents(new SpecialEventsSearchParams(channels, eventId,
                        SelectedItems<EventCategories>.CreateAll(),
                        beginTimes[i],
                        endTimeUtc, true, 0, 1000, null, options, true, null));

                    // A null or empty result leaves this set's resume time unchanged, so it is
                    // queried again next round and adds nothing.
                    if (result?.Events != null && result.Events.Any())
                    {
                        chunkResult.AddRange(result.Events);
                        // Example: a latest event at 10:00:00.500 makes this set's next search
                        // begin at 10:00:00.501.
                        beginTimes[i] = result.Events.Max(e => e.RawEvent.EventTime) + TimeSpan.FromMilliseconds(1);
                    }
                }

                // With an empty queryOptionsList no search runs and an empty list is returned.
                more = chunkResult.Count > 0;
                if (more)
                {
                    res.AddRange(chunkResult);
                    // Each option set resumes after its own latest event time.
                    // Events sharing that exact time within 1 ms are skipped.
                }
            }

            return res;
        }

        public static void FillGroupOptions(List<string> groupFilterCarIds, List<RawQueryOptions> queryOptionsList)
        {
            var fields = new List<int>();
            var comparisons = new List<ArchiveDbDataComparisonTypes>();

            // Every id gets the same field and Contain comparison, so fields, comparisons and ids
            // stay index-aligned.
            for (var i = 0; i < groupFilterCarIds.Count; i++)
            {
                fields.Add((int) CarTableFields.IdField);
                comparisons.Add(ArchiveDbDataComparisonTypes.Contain);
            }

            // With no ids, a "-1" id is added to the caller's own list so that one option set is
            // still produced.
            if (!groupFilterCarIds.Any())
            {
                fields.Add((int) CarTableFields.IdField);
                comparisons.Add(ArchiveDbDataComparisonTypes.Contain);
                groupFilterCarIds.Add("-1");
            }

            // Ceiling division: 45 ids give (45 + 19) / 20 = 3 option sets holding 20, 20 and 5
            // ids.
            var iterationCount = (groupFilterCarIds.Count + CarIdsPartSize - 1) / CarIdsPartSize;
            for (var iteration = 0; iteration < iterationCount; iteration++)
            {
                var options = new RawQueryOptions();
                var iterationFields = new List<int>();
                var iterationComparisons = new List<ArchiveDbDataComparisonTypes>();
                var iterationValues = new List<object>();
                for (var i = iteration * CarIdsPartSize; i < (iteration + 1) * CarIdsPartSize; i++)
                {
                    if (i >= groupFilterCarIds.Count)
                        break;

                    iterationFields.Add(fields[i]);
                    iterationComparisons.Add(comparisons[i]);
                    iterationValues.Add(groupFilterCarIds[i]);
                }

                options.AddComparison(iterationFields, iterationComparisons, iterationValues);
                // New sets are appended, and entries already in queryOptionsList are kept.
                queryOptionsList.Add(options);
            }
        }
    }
}
