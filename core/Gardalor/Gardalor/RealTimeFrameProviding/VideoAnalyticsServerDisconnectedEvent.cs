using System;
using System.Runtime.InteropServices;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>The channel's link to its video-analytics server was stopped.</summary>
    [Serializable, GardalorSerializable]
    [Guid("B2DE9342-A453-4B5B-92E5-45EDE330198B")]
    public class VideoAnalyticsServerDisconnectedEvent : RawEvent
    {
    }
}
