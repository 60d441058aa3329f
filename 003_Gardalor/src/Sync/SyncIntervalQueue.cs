using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The gaps of a channel waiting to be synchronised, oldest first. A gap handed back that was taken
/// out is done and dropped; any other gap handed in is queued (a loop hands back the part to retry).
/// </summary>
internal class SyncIntervalQueue : IIntervalQueue
{
    private readonly List<IArchiveInterval> _intervals = new List<IArchiveInterval>();
    private readonly HashSet<IArchiveInterval> _taken = new HashSet<IArchiveInterval>();

    public SyncIntervalQueue(IEnumerable<IArchiveInterval> intervals)
    {
        _intervals.AddRange(intervals.OrderBy(interval => interval.Start));
    }

    public int Count
    {
        get { lock (_intervals) { return _intervals.Count; } }
    }

    public bool TryDequeue(out IArchiveInterval interval)
    {
        lock (_intervals)
        {
            interval = _intervals.FirstOrDefault();
            if (interval == null)
            {
                return false;
            }
            _intervals.RemoveAt(0);
            _taken.Add(interval);
            return true;
        }
    }

    public void Enqueue(IArchiveInterval interval)
    {
        lock (_intervals)
        {
            if (_taken.Remove(interval))
            {
                return;
            }
            _intervals.Add(interval);
            _intervals.Sort((first, second) => first.Start.CompareTo(second.Start));
        }
    }
}
