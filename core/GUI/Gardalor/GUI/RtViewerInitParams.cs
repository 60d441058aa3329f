using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.GUI
{
    /// <summary>
    /// What a live video viewer shows: the channel, the stream it prefers and how it turns the picture.
    /// Each screen that opens a viewer derives its own settings, or takes these defaults.
    /// </summary>
    public class RtViewerInitParams : VideoViewerInitParams
    {
        protected RtViewerInitParams()
        {
        }

        public RtViewerInitParams(ITimeZoneSettingsProvider timeZoneSettingsProvider)
        {
            TimeZoneSettingsProvider = timeZoneSettingsProvider;
        }

        public ITimeZoneSettingsProvider TimeZoneSettingsProvider { get; }

        public virtual PreferableStreamTypes PreferableStreamType => PreferableStreamTypes.Main;

        public virtual StreamTypes RequiredStreamType { get; set; }

        public virtual bool IsRealTimeDisabled => false;

        public virtual bool IsPreviewImagesEnabled => false;

        public virtual RealTimeCameraChannel RealTimeCameraChannel => null;

        public virtual string ChannelName => string.Empty;

        public virtual RotationModes GetRotationMode(StreamTypes streamType)
        {
            return RotationModes.NoRotation;
        }
    }
}
