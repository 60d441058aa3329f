/*
 * Static checks that compare a requested date range with archive intervals without changing them.
 * Three of the four methods compare calendar days only; the gap check compares full timestamps.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Archiving;

#endregion

internal static class IntervalChecks
{
    /// <summary>
    /// True only when the start falls on an earlier day than precedingInterval begins and the end
    /// falls on a later day than intervalAfter ends.
    /// </summary>
    public static bool IsRangeOutsideBounds(DateTime startDate, DateTime endDate,
                                            ArchiveDateTimeInterval precedingInterval,
                                            ArchiveDateTimeInterval intervalAfter)
    {
        var isStartDateInInterval = IsDateBeforeIntervalStart(startDate, precedingInterval);
        var isEndDateInInterval = IsDateAfterIntervalEnd(endDate, intervalAfter);

        return isStartDateInInterval && isEndDateInInterval;
    }

    /// <summary>
    /// Walks neighbouring pairs in collection order and returns true at the first gap that strictly
    /// contains the range. Example: spans 08:00–09:00 and 12:00–13:00 with range 10:00–11:00 give
    /// true. Fewer than two intervals give false.
    /// </summary>
    public static bool IsDateBetweenIntervals(DateTime startDate, DateTime endDate,
                                              IReadOnlyCollection<ArchiveDateTimeInterval> intervals)
    {
        var isBetweenIntervals = false;
        for (var i = 0; i < intervals.Count - 1; i++)
        {
            var precedingInterval = intervals.ElementAt(i);
            var intervalAfter = intervals.ElementAt(i + 1);
            if (precedingInterval.EndArchiveDateTime >= startDate
                || intervalAfter.StartArchiveDateTime <= endDate)
                continue;

            isBetweenIntervals = true;
            break;
        }

        return isBetweenIntervals;
    }

    public static bool IsDateBeforeIntervalStart(DateTime startDate, ArchiveDateTimeInterval interval)
    {
        var intervalStartDate = interval.StartArchiveDateTime;
        // Example: a 10:00 start against an interval that starts at 08:00 on the same day gives
        // false.
        var isOutOfRange = startDate.Date < intervalStartDate.Date;

        return isOutOfRange;
    }

    public static bool IsDateAfterIntervalEnd(DateTime endDate, ArchiveDateTimeInterval interval)
    {
        var intervalEndDate = interval.EndArchiveDateTime;
        var endDateOutOfRange = endDate.Date > intervalEndDate.Date;

        return endDateOutOfRange;
    }
}
