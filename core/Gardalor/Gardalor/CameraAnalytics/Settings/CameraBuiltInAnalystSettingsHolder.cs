using System;

namespace Gardalor.CameraAnalytics.Settings
{
    /// <summary>The settings of the analysts built into a channel's camera, as the connection tab edits them.</summary>
    [Serializable]
    public class CameraBuiltInAnalystSettingsHolder
    {
        public ChannelCameraAnalystSettings Settings { get; set; } = new ChannelCameraAnalystSettings();
    }
}
