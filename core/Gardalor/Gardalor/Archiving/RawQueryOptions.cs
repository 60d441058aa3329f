using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Archiving
{
    /// <summary>
    /// The field conditions of an archive query. Each AddComparison call adds one group of
    /// conditions; an event matches when every group has at least one condition it meets (an empty
    /// group is met by every event).
    /// </summary>
    [Serializable, GardalorSerializable]
    public class RawQueryOptions
    {
        private readonly List<List<RawQueryComparison>> _comparisonGroups = new List<List<RawQueryComparison>>();

        public IReadOnlyList<IReadOnlyList<RawQueryComparison>> ComparisonGroups => _comparisonGroups;

        public void AddComparison(int field, ArchiveDbDataComparisonTypes comparisonType, object value)
        {
            _comparisonGroups.Add(new List<RawQueryComparison> { new RawQueryComparison(field, comparisonType, value) });
        }

        /// <summary>
        /// The three lists are read side by side: the n-th field is compared the n-th way with the
        /// n-th value.
        /// </summary>
        public void AddComparison(List<int> fields, List<ArchiveDbDataComparisonTypes> comparisonTypes, List<object> values)
        {
            _comparisonGroups.Add(fields.Select((field, i) => new RawQueryComparison(field, comparisonTypes[i], values[i])).ToList());
        }

        public bool IsMatch(RawEvent rawEvent)
        {
            return _comparisonGroups.All(group => group.Count == 0 || group.Any(comparison => comparison.IsMatch(rawEvent)));
        }
    }
}
