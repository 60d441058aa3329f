/*
 * Exposes one SecChannel's device-side archive options (storage type, use of the device archive,
 * synchronization, SD video correction and stabilization) through IChannelDeviceArchiveSettings.
 * Every property writes straight through to the channel. The counting methods reuse the
 * multi-channel implementation over this single channel.
 */
using Configurator.TabCamerasForSecObject.CommonConfigLogic;
using System.Collections.Generic;
using Gardalor.Config;
using Gardalor.Persistence;

namespace Configurator.TabCameras.CommonConfigLogic
{
    internal class ChannelDeviceArchiveSettings : IChannelDeviceArchiveSettings
    {
        public ChannelDeviceArchiveSettings(SecChannel secChannel)
        {
            SecChannel = secChannel;
        }

        public SecChannel SecChannel { get; }

        /// <summary>
        /// Non-nullable, so unlike the flags below, the value passes through as it is.
        /// </summary>
        public DeviceStorageType DeviceStorageType
        {
            get { return SecChannel.DeviceStorageType; }
            set { SecChannel.DeviceStorageType = value; }
        }

        public bool? IsDeviceArchiveActive
        {
            get { return SecChannel.IsUseDeviceArchive; }
            // The nullable flags map null to false on write, so a cleared tri-state value switches
            // the option off in the channel.
            set { SecChannel.IsUseDeviceArchive = value.GetValueOrDefault(); }
        }

        public bool? IsDeviceArchiveSyncActive
        {
            get { return SecChannel.DeviceArchiveSynchronization; }
            set { SecChannel.DeviceArchiveSynchronization = value.GetValueOrDefault(); }
        }

        public bool? SdVideoCorrectionIsActive
        {
            get { return SecChannel.SDVideoCorrectionEnabled; }
            set { SecChannel.SDVideoCorrectionEnabled = value.GetValueOrDefault(); }
        }

        public bool? SdVideoStabilizationIsActive
        {
            get { return SecChannel.SDVideoStabilizationEnabled; }
            set { SecChannel.SDVideoStabilizationEnabled = value.GetValueOrDefault(); }
        }
    

        // The counts of the one channel, as the settings of several channels count them.
        private MultiChannelDeviceArchiveSettings Counts => new MultiChannelDeviceArchiveSettings(new List<SecChannel> { SecChannel }, null);

        /// <summary>
        /// Counts builds a new multi-channel object on each call. Each count therefore reflects the
        /// channel's state at the moment of the call rather than a cached value.
        /// </summary>
        public int GetCountOfChannelsWithDeviceArchiveIsActive() => Counts.GetCountOfChannelsWithDeviceArchiveIsActive();

        public int GetCountOfChannelsWithArchiveStabilizationIsActive() => Counts.GetCountOfChannelsWithArchiveStabilizationIsActive();

        public int GetCountOfChannelsWithArchiveCorrectionIsActive() => Counts.GetCountOfChannelsWithArchiveCorrectionIsActive();

        public int GetCountOfChannelsWithArchiveSyncIsActive() => Counts.GetCountOfChannelsWithArchiveSyncIsActive();
}
}
