using System;

namespace Gardalor.RealTimeFrameProviding.NonSaveableEvents.ClientServer
{
    /// <summary>A camera's answer to GetAbsolutePositionPtzCommand: where it points.</summary>
    [Serializable, GardalorSerializable]
    public class CameraAbsolutePositionPtzEvent : RawEvent
    {
        public AbsoluteCameraPosition AbsoluteCameraPosition { get; set; } = new AbsoluteCameraPosition();
    }
}
