using System;
using System.Collections.Generic;
using Gardalor.Config;

namespace Gardalor.Network.WebSockets.Dto
{
    /// <summary>A camera's motion detector as a video-analytics server is to run it.</summary>
    [Serializable, GardalorSerializable]
    public class MotionDetectionSettings
    {
        public bool IsEnabled { get; set; }

        public bool IsCameraMotionDetectorUsed { get; set; }

        public MdConfigModes ConfigurationMode { get; set; }

        public bool StartEndEventEnabled { get; set; }

        public List<MDZoneDef> DetectingZones { get; set; }
    }
}
