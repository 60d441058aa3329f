using System;
using System.Runtime.InteropServices;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// Motion in a channel's picture: it began at EventTime and ended at EndMotionTimeUtc. Kept in the
    /// event archive, where the motion fragments are read from.
    /// </summary>
    [Serializable, GardalorSerializable]
    [Guid("3D5E0B7C-6A41-4E2B-9F18-7C2D4A6B8E05")]
    [EventIsUsedInHttpApi]
    [EventSaveable(EventSaveMode.Always, "MotionDetected", EventGenerationFrequency.Often)]
    public class MotionDetectedEvent : RawEvent
    {
        [EventFieldIsUsedInHttpApi]
        public DateTime EndMotionTimeUtc;
    }
}
