using System;
using System.Collections.Generic;

namespace Gardalor.CameraAnalytics.Settings
{
    /// <summary>The settings of the analytics built into a channel's camera, one entry per analyst.</summary>
    [Serializable, GardalorSerializable]
    public class ChannelCameraAnalystSettings
    {
        public List<CameraBuiltInAnalystSettings> CameraBuiltInAnalystsSettings { get; set; } = new List<CameraBuiltInAnalystSettings>();
    }
}
