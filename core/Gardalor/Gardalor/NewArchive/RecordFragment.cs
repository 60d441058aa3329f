using System;
using Gardalor.Archiving;

namespace Gardalor.NewArchive
{
    /// <summary>A recorded span of the archive.</summary>
    [Serializable, GardalorSerializable]
    public class RecordFragment
    {
        public RecordFragment(DateTime begin, DateTime end, FragmentTypes fragmentType)
        {
            Begin = begin;
            End = end;
            FragmentType = fragmentType;
        }

        public DateTime Begin { get; }

        public DateTime End { get; }

        public FragmentTypes FragmentType { get; }
    }
}
