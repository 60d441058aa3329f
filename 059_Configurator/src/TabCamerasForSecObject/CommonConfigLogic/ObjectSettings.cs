/*
 * Groups a set of multi-channel settings objects, all built over one shared list of SecChannel,
 * under a single name so those channels can be edited as one object. The constructor builds the
 * feature helpers from the device info provider. One connection-features instance and one
 * archive-features instance are shared between the streams editor and the matching settings. The
 * IsDisabled flag is copied onto every channel whenever it is set to a non-null value.
 */
using System.Collections.Generic;
using Gardalor.Config;
using CommonTools;
using Configurator.Common;
using Configurator.TabAutomation.ExternalSystems;
using Configurator.TabCameras.CommonConfigLogic;

namespace Configurator.TabCamerasForSecObject.CommonConfigLogic
{
    internal class ObjectSettings : IChannelSettings
    {
        /// <summary>
        /// The same list instance is handed to every settings object below, so each of them edits
        /// the same channels.
        /// </summary>
        private readonly List<SecChannel> _secChannels;
        private bool? _isDisabled;

        public ObjectSettings(
            List<SecChannel> secChannels,
            string name,
            IDeviceInfoProvider deviceInfoProvider,
            CommonConfig commonConfig,
            IChannelServerProvider channelServerProvider)
        {
            _secChannels = secChannels;
            Name = name;

            // These two helpers are each reused by the streams editor and by the archive or
            // connection settings, rather than being created separately for each.
            var connectionFeatures = new OneChannelConnectionFeatures(deviceInfoProvider);
            var archiveFeatures = new OneChannelArchiveFeatures(deviceInfoProvider);

            CameraStreamsSettingsEditor = new MultiCameraStreamsSettingsEditor(secChannels, connectionFeatures, archiveFeatures);
            ChannelGeneralSettings = new MultiChannelGeneralSettings(secChannels);
            ChannelArchiveSettings = new MultiChannelArchiveSettings(secChannels, archiveFeatures);
            ChannelConnectionSettings = new MultiChannelConnectionSettings(secChannels, connectionFeatures);

            var motionDetectorSettings = new OneChannelMotionDetectorFeatures(deviceInfoProvider);
            // Motion detection gets its own features object, built from the same device info
            // provider.
            ChannelMotionDetectionSettings = new MultiChannelMotionDetectionSettings(secChannels, motionDetectorSettings);
            ChannelToServersBinding = new MultiChannelToServersBinding(commonConfig, secChannels, channelServerProvider);
            ChannelAnalyticsSettings = new MultiChannelAnalyticsSettings(secChannels);
            // This is the only settings object built here that receives neither the channels nor
            // any other argument.
            ChannelEventProcessorsSettings = new MultiChannelEventProcessorsSettings();
            ChannelTimeZoneSettings = new MultiChannelTimeZoneSettings(secChannels);
        }

        public ICameraStreamsSettingsEditor CameraStreamsSettingsEditor { get; }
        public IChannelGeneralSettings ChannelGeneralSettings { get; }
        public IChannelArchiveSettings ChannelArchiveSettings { get; }
        public IChannelConnectionSettings ChannelConnectionSettings { get; }
        public IChannelAnalyticsSettings ChannelAnalyticsSettings { get; }
        public IChannelMotionDetectionSettings ChannelMotionDetectionSettings { get; }
        public IChannelToServersBinding ChannelToServersBinding { get; }
        public IChannelEventProcessorsSettings ChannelEventProcessorsSettings { get; }
        public IChannelTimeZoneSettings ChannelTimeZoneSettings { get; }
        public string Name { get; }

        public bool? IsDisabled
        {
            get => _isDisabled;
            set
            {
                // Null is stored but touches no channel, so the getter can return null while the
                // channels keep their own values.
                _isDisabled = value;

                if (!value.HasValue)
                    return;

                // For example, setting true disables every channel in the list, including channels
                // that were already disabled.
                foreach (var channel in _secChannels)
                    channel.IsDisabled = value.Value;
            }
        }
    }
}
