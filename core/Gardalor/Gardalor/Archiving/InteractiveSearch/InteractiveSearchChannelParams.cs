using System;

namespace Gardalor.Archiving.InteractiveSearch
{
    /// <summary>A channel of a search: the range still to search and the last object found there.</summary>
    [Serializable, GardalorSerializable]
    public class InteractiveSearchChannelParams
    {
        public Guid Channel { get; set; }

        public DateTime FromTime { get; set; }

        public DateTime ToTime { get; set; }

        public Guid StartObject { get; set; }
    }
}
