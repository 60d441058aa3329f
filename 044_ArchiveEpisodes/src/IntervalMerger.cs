/*
 * Merges two lists of archive intervals into a start-sorted list of day-aligned spans.
 * MergeIntervals unions and sorts the two lists. CombineAdjacentIntervals then folds each interval
 * into the last result whenever IsOverlapping reports an overlap, and it cuts every start and end
 * to midnight of its day.
 */
#region

using System.Collections.Generic;
using System.Linq;
using Gardalor.Archiving;

#endregion

internal static class IntervalMerger
{
    /// <summary>
    /// Union removes duplicates by the interval type's equality. The result is sorted by start
    /// before merging.
    /// </summary>
    public static List<ArchiveDateTimeInterval> MergeIntervals(
        List<ArchiveDateTimeInterval> intervalsFirstList, List<ArchiveDateTimeInterval> intervalsSecondList)
    {
        var combinedIntervals = intervalsFirstList.Union(intervalsSecondList)
            .OrderBy(interval => interval.StartArchiveDateTime).ToList();
        return CombineAdjacentIntervals(combinedIntervals);
    }

    /// <summary>
    /// Expects input sorted by start. An empty input returns an empty list, and because the loop
    /// skips the first item, Last() never runs on an empty result.
    /// </summary>
    public static List<ArchiveDateTimeInterval> CombineAdjacentIntervals(List<ArchiveDateTimeInterval> intervals)
    {
        var concatedIntervals = new List<ArchiveDateTimeInterval>();

        if (intervals.Any())
        {
            var firstInterval = ConvertIntervalDateTimeUtcToLocal(intervals.First());
            concatedIntervals.Add(firstInterval);
        }

        foreach (var interval in intervals.Skip(1))
        {
            var lastConcatedItem = concatedIntervals.Last();
            // The last merged item has already been cut to whole days, but the incoming interval
            // still has its time of day when the two are compared.
            if (lastConcatedItem.IsOverlapping(interval))
            {
                concatedIntervals[concatedIntervals.Count - 1] =
                    Concat(lastConcatedItem, interval);
                continue;
            }

            var item = ConvertIntervalDateTimeUtcToLocal(interval);
            concatedIntervals.Add(item);
        }

        return concatedIntervals;
    }

    private static ArchiveDateTimeInterval Concat(
        ArchiveDateTimeInterval firstInterval, ArchiveDateTimeInterval secondInterval)
    {
        // Example: day 1 00:00–day 1 00:00 merged with day 1 18:00–day 3 06:00 gives day 1
        // 00:00–day 3 00:00 and keeps the first interval's channel.
        var minDate = firstInterval.StartArchiveDateTime < secondInterval.StartArchiveDateTime
                          ? firstInterval.StartArchiveDateTime
                          : secondInterval.StartArchiveDateTime;

        var maxDate = firstInterval.EndArchiveDateTime > secondInterval.EndArchiveDateTime
                          ? firstInterval.EndArchiveDateTime
                          : secondInterval.EndArchiveDateTime;

        return new ArchiveDateTimeInterval(minDate.Date, maxDate.Date, firstInterval.ChannelId);
    }

    /// <summary>
    /// Keeps only the calendar date of each end, plus the channel; Date does not change the
    /// DateTime kind.
    /// </summary>
    private static ArchiveDateTimeInterval ConvertIntervalDateTimeUtcToLocal(
        ArchiveDateTimeInterval interval)
    {
        return new ArchiveDateTimeInterval(
            interval.StartArchiveDateTime.Date,
            interval.EndArchiveDateTime.Date,
            interval.ChannelId);
    }
}
