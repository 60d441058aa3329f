using System.Collections.Generic;
using System.Linq;
using Gardalor.Archiving;

/// <summary>The fragments a set of receivers plays, kept for all of them.</summary>
public class ArchiveIntervalsStorage
{
    private readonly List<ArchiveTimeRange> _fragments;

    public ArchiveIntervalsStorage(IEnumerable<ArchiveTimeRange> fragments)
    {
        _fragments = fragments.OrderBy(fragment => fragment.GetBeginTime()).ToList();
    }

    /// <summary>The fragments in time order.</summary>
    public IReadOnlyList<ArchiveTimeRange> GetOriginalFragments()
    {
        return _fragments;
    }
}
