using Gardalor.CameraAnalytics.Settings;

namespace Gardalor.Config
{
    /// <summary>Queries of a channel's settings under the static form some callers use.</summary>
    public static class ChannelDescriptionExtensions
    {
        /// <summary>The settings of the analysts built into the channel's camera.</summary>
        public static ChannelCameraAnalystSettings GetCameraBuiltInAnalystsConfig(SecChannel secChannel)
        {
            return secChannel.GetChannelCameraAnalystSettings();
        }
    }
}
