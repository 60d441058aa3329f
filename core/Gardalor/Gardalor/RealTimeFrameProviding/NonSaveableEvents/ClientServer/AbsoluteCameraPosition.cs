using System;

namespace Gardalor.RealTimeFrameProviding.NonSaveableEvents.ClientServer
{
    /// <summary>A camera's pan and tilt in degrees and its zoom factor.</summary>
    [Serializable, GardalorSerializable]
    public class AbsoluteCameraPosition
    {
        public int PanAbsolutePositionInDegrees { get; set; }

        public int TiltAbsolutePositionInDegrees { get; set; }

        public int ZoomAbsoluteFactor { get; set; }
    }
}
