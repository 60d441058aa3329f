using System;
using System.Runtime.InteropServices;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>An archive episode could not be uploaded to the episode storage.</summary>
    [Serializable, GardalorSerializable]
    [Guid("6C2E3E0B-6A4B-4C62-9F4F-8A5C7A2B1E04")]
    public class EpisodeUploadFailedEvent : RawEvent
    {
        public long EpisodeId;
    }
}
