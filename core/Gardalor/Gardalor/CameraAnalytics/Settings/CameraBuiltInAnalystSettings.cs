using System;

namespace Gardalor.CameraAnalytics.Settings
{
    /// <summary>One analyst built into a camera: whether the channel uses it.</summary>
    [Serializable, GardalorSerializable]
    public class CameraBuiltInAnalystSettings
    {
        public bool IsAnalystEnabled { get; set; }
    }
}
