using System;
using System.Runtime.InteropServices;

namespace Gardalor.Analysis.TrackerNS
{
    /// <summary>
    /// A track step with the index data of its motion object, as the indexed track search reads it.
    /// </summary>
    [Serializable, GardalorSerializable]
    [Guid("5F1C7A92-3E4D-4B86-A0D2-9E6B1C8F4A37")]
    public class TrackElementExEvent : TrackElementEvent
    {
        public byte[] IndexData;
    }
}
