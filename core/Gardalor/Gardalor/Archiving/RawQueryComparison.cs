using System;

namespace Gardalor.Archiving
{
    /// <summary>
    /// One condition of an archive query: the saved field (its order number in the event type),
    /// how it is compared and the value.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class RawQueryComparison
    {
        public RawQueryComparison(int field, ArchiveDbDataComparisonTypes comparisonType, object value)
        {
            Field = field;
            ComparisonType = comparisonType;
            Value = value;
        }

        public int Field { get; }

        public ArchiveDbDataComparisonTypes ComparisonType { get; }

        public object Value { get; }
    }
}
