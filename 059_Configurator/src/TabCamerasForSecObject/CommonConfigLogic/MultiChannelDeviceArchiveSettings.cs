using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using Gardalor.Persistence;
using Configurator.TabCameras.CommonConfigLogic;

namespace Configurator.TabCamerasForSecObject.CommonConfigLogic
{
    /// <summary>
    /// Device archive settings for several channels at once. A flag set to true or false goes to every
    /// channel that may take it (see IOneChannelArchiveFeatures); null leaves each channel as it is.
    /// </summary>
    internal class MultiChannelDeviceArchiveSettings : IChannelDeviceArchiveSettings
    {
        private readonly List<SecChannel> _secChannels;
        private readonly IOneChannelArchiveFeatures _oneChannelFeatures;
        private bool? _isDeviceArchiveActive;
        private bool? _isDeviceArchiveSyncActive;
        private bool? _sdVideoCorrectionIsActive;
        private bool? _sdVideoStabilizationIsActive;

        public MultiChannelDeviceArchiveSettings(List<SecChannel> secChannels, IOneChannelArchiveFeatures oneChannelFeatures)
        {
            _secChannels = secChannels;
            _oneChannelFeatures = oneChannelFeatures;
        }

        /// <summary>The channels' devices differ, so the storage type is not shared.</summary>
        public DeviceStorageType DeviceStorageType { get; set; }

        public bool? IsDeviceArchiveActive
        {
            get => _isDeviceArchiveActive;
            set
            {
                _isDeviceArchiveActive = value;
                if (!value.HasValue)
                    return;

                foreach (var secChannel in _secChannels)
                {
                    if (value.Value ? _oneChannelFeatures.CanTurnOnDeviceArchiveUsing(secChannel) : _oneChannelFeatures.CanTurnOffDeviceArchiveUsing(secChannel))
                        secChannel.IsUseDeviceArchive = value.Value;
                }
            }
        }

        public bool? IsDeviceArchiveSyncActive
        {
            get => _isDeviceArchiveSyncActive;
            set
            {
                _isDeviceArchiveSyncActive = value;
                if (!value.HasValue)
                    return;

                foreach (var secChannel in _secChannels)
                {
                    if (value.Value ? _oneChannelFeatures.CanTurnOnDeviceArchiveSynchronization(secChannel) : _oneChannelFeatures.CanTurnOffDeviceArchiveSynchronization(secChannel))
                        secChannel.DeviceArchiveSynchronization = value.Value;
                }
            }
        }

        public bool? SdVideoCorrectionIsActive
        {
            get => _sdVideoCorrectionIsActive;
            set
            {
                _sdVideoCorrectionIsActive = value;
                if (!value.HasValue)
                    return;

                foreach (var secChannel in _secChannels)
                    secChannel.SDVideoCorrectionEnabled = value.Value && _oneChannelFeatures.IsSdVideoCorrectionEnabled(secChannel);
            }
        }

        public bool? SdVideoStabilizationIsActive
        {
            get => _sdVideoStabilizationIsActive;
            set
            {
                _sdVideoStabilizationIsActive = value;
                if (!value.HasValue)
                    return;

                foreach (var secChannel in _secChannels)
                    secChannel.SDVideoStabilizationEnabled = value.Value && _oneChannelFeatures.IsSdVideoStabilizationEnabled(secChannel);
            }
        }

        public int GetCountOfChannelsWithDeviceArchiveIsActive() => _secChannels.Count(channel => channel.IsUseDeviceArchive);

        public int GetCountOfChannelsWithArchiveStabilizationIsActive() => _secChannels.Count(channel => channel.IsUseDeviceArchive && channel.SDVideoStabilizationEnabled);

        public int GetCountOfChannelsWithArchiveCorrectionIsActive() => _secChannels.Count(channel => channel.IsUseDeviceArchive && channel.SDVideoCorrectionEnabled);

        public int GetCountOfChannelsWithArchiveSyncIsActive() => _secChannels.Count(channel => channel.IsUseDeviceArchive && channel.DeviceArchiveSynchronization);
    }
}
