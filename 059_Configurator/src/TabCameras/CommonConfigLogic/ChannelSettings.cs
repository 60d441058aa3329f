/*
 * Groups all per-section settings editors for one SecChannel behind IChannelSettings. The
 * constructor builds every editor around the same channel object, so changes made through any
 * section land on that one channel. The one exception is the server binding, which works from the
 * common configuration and the channel's Id.
 */
using Gardalor.Config;
using Configurator.Common;
using Configurator.TabAutomation.ExternalSystems;

namespace Configurator.TabCameras.CommonConfigLogic
{
    internal class ChannelSettings : IChannelSettings
    {
        public ChannelSettings(SecChannel secChannel, CommonConfig commonConfig)
        {
            SecChannel = secChannel;
            CameraStreamsSettingsEditor = new CameraStreamsSettingsEditor(secChannel);
            ChannelGeneralSettings = new ChannelGeneralSettings(secChannel);
            ChannelArchiveSettings = new ChannelArchiveSettings(secChannel);
            ChannelMotionDetectionSettings = new ChannelMotionDetectionSettings(secChannel);
            ChannelAnalyticsSettings = new ChannelAnalyticsSettings(secChannel);
            ChannelConnectionSettings = new ChannelConnectionSettings(secChannel);
            // The binding needs the whole CommonConfig plus the channel Id, not the channel
            // itself.
            ChannelToServersBinding = new OneChannelToServersBinding(commonConfig, secChannel.Id);
            ChannelEventProcessorsSettings = new ChannelEventProcessorsSettings(secChannel);
            ChannelTimeZoneSettings = new ChannelTimeZoneSettings(secChannel);
        }

        public ICameraStreamsSettingsEditor CameraStreamsSettingsEditor { get; }
        public IChannelGeneralSettings ChannelGeneralSettings { get; }
        public IChannelArchiveSettings ChannelArchiveSettings { get; }
        public IChannelMotionDetectionSettings ChannelMotionDetectionSettings { get; }
        public IChannelAnalyticsSettings ChannelAnalyticsSettings { get; }
        public IChannelConnectionSettings ChannelConnectionSettings { get; }
        public IChannelToServersBinding ChannelToServersBinding { get; }
        public IChannelEventProcessorsSettings ChannelEventProcessorsSettings { get; }
        public IChannelTimeZoneSettings ChannelTimeZoneSettings { get; }
        public SecChannel SecChannel { get; }

        /// <summary>
        /// Name is read-only here, unlike IsDisabled below.
        /// </summary>
        public string Name
        {
            get { return SecChannel.Name; }
        }

        public bool? IsDisabled
        {
            get { return SecChannel.IsDisabled; }
            // A null value enables the channel, because GetValueOrDefault gives false for
            // IsDisabled.
            set { SecChannel.IsDisabled = value.GetValueOrDefault(); }
        }
    }
}
