using System;
using System.Runtime.InteropServices;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>An archive episode was created.</summary>
    [Serializable, GardalorSerializable]
    [Guid("6C2E3E0B-6A4B-4C62-9F4F-8A5C7A2B1E02")]
    public class EpisodeCreatedEvent : RawEvent
    {
        public long EpisodeId;
    }
}
