using System.Collections.Generic;
using Gardalor.Archiving;

/// <summary>
/// The archive intervals loaded so far, per channel merged: a newly added interval that overlaps or
/// touches a cached one of its channel joins it.
/// </summary>
internal class IntervalCache
{
    private readonly object _sync = new object();
    private List<ArchiveDateTimeInterval> _intervals = new List<ArchiveDateTimeInterval>();

    public IReadOnlyList<ArchiveDateTimeInterval> Intervals
    {
        get
        {
            lock (_sync)
            {
                return _intervals;
            }
        }
    }

    public void AddIntervals(List<ArchiveDateTimeInterval> intervals)
    {
        lock (_sync)
        {
            var all = new List<ArchiveDateTimeInterval>(_intervals);
            all.AddRange(intervals);
            all.Sort();
            var merged = new List<ArchiveDateTimeInterval>();
            foreach (ArchiveDateTimeInterval interval in all)
            {
                int index = merged.FindLastIndex(m => m.ChannelId == interval.ChannelId);
                if (index >= 0 && merged[index].IsOverlapping(interval))
                {
                    var last = merged[index];
                    merged[index] = new ArchiveDateTimeInterval(last.StartArchiveDateTime,
                        last.EndArchiveDateTime > interval.EndArchiveDateTime ? last.EndArchiveDateTime : interval.EndArchiveDateTime,
                        last.ChannelId);
                }
                else
                {
                    merged.Add(interval);
                }
            }
            _intervals = merged;
        }
    }
}
