/*
 * Decides, for each channel, which archive options are available by combining channel flags with
 * device-type capabilities from the device info provider. Most checks build on IsArchiveEnabled
 * (the channel is not registrator-only) and IsArchiveEnabledAndActive (server archive also on).
 * Toggling either base flag therefore cascades through the stream, sound, thinning and
 * temporary-recording options. The device-archive methods form on/off pairs that allow or block
 * usage and synchronization, based on registrator-only mode, parallel storage access support and
 * server recording.
 */
namespace Configurator.TabCamerasForSecObject.CommonConfigLogic
{
    internal class OneChannelArchiveFeatures : IOneChannelArchiveFeatures
    {
        private readonly DeviceInfoProvider _deviceInfoProvider;

        public OneChannelArchiveFeatures(DeviceInfoProvider deviceInfoProvider)
        {
            _deviceInfoProvider = deviceInfoProvider;
        }

        public bool IsArchiveEnabled(Gardalor.Config.SecChannel secChannel)
        {
            // Base gate: for a registrator-only channel this check, and every method built on it,
            // returns false.
            return !secChannel.IsOnlyRegistratorChannel;
        }

        public bool IsArchiveEnabledAndActive(Gardalor.Config.SecChannel secChannel)
        {
            return IsArchiveEnabled(secChannel) && secChannel.ArchiveEnabled;
        }

        public bool IsArchiveModeBySchedule(Gardalor.Config.SecChannel secChannel)
        {
            return IsArchiveEnabledAndActive(secChannel) && secChannel.ArchiveMode == Gardalor.Config.ChannelArchiveModes.BySchedule;
        }

        public bool IsStreamForArchiveEnabled(Gardalor.Config.SecChannel secChannel)
        {
            return IsArchiveEnabledAndActive(secChannel);
        }

        public bool IsAltStreamForArchiveEnabled(Gardalor.Config.SecChannel secChannel)
        {
            return IsArchiveEnabledAndActive(secChannel) && secChannel.UseAlternativeStreams;
        }

        public bool IsAllowChangeArchiveStreamEnabled(Gardalor.Config.SecChannel secChannel)
        {
            // Needs alternate streams in use and an archive stream other than Stream1; e.g. an
            // enabled, active archive with alternate streams on and ArchiveStreamType Stream2
            // gives true.
            return IsAltStreamForArchiveEnabled(secChannel) && secChannel.ArchiveStreamType != Gardalor.StreamTypes.Stream1;
        }

        public bool IsArcRecTempActive(Gardalor.Config.SecChannel secChannel)
        {
            return IsArchiveEnabledAndActive(secChannel) && secChannel.ArcRecTempEnabled;
        }

        public bool IsSoundRecOnEnabled(Gardalor.Config.SecChannel secChannel)
        {
            return IsArchiveEnabledAndActive(secChannel) && secChannel.IsSoundOn;
        }

        public bool IsLayer2ForThinningEnabled(Gardalor.Config.SecChannel secChannel)
        {
            return IsArchiveEnabledAndActive(secChannel) && secChannel.ArchiveThinningSettings.Layer1.LayerEnabled == true;
        }

        public bool CanTurnOffDeviceArchiveUsing(Gardalor.Config.SecChannel secChannel)
        {
            // Only the pair of registrator-only mode and a parallel-access device blocks turning
            // usage off; e.g. a registrator-only channel on a device without parallel access may
            // still turn it off.
            bool currentModeIsRegistratorMode = secChannel.IsOnlyRegistratorChannel;
            bool devTypeProvidesParallelAccess = _deviceInfoProvider.StorageConcurrentAccessIsSupported(secChannel.DevTypeId);
            if (currentModeIsRegistratorMode && devTypeProvidesParallelAccess)
            {
                return false;
            }

            return true;
        }

        public bool CanTurnOnDeviceArchiveUsing(Gardalor.Config.SecChannel secChannel)
        {
            // Devices without archive support are rejected before any other rule is checked.
            if (!_deviceInfoProvider.ArchiveIsSupported(secChannel.DevTypeId))
            {
                return false;
            }

            bool currentModeIsRegistratorMode = secChannel.IsOnlyRegistratorChannel;
            bool devTypeProvidesParallelAccess = _deviceInfoProvider.StorageConcurrentAccessIsSupported(secChannel.DevTypeId);
            // The rules below run in priority order: parallel access first, then registrator mode,
            // then server recording; e.g. a registrator-only channel on a parallel-access device
            // still gets true.
            bool archiveOnServerIsEnabled = secChannel.ArchiveEnabled;

            // на параллельный доступ к архиву разрешаем всегда
            if (devTypeProvidesParallelAccess)
            {
                return true;
            }

            // для регистраторов других способов синхронизации нет
            if (currentModeIsRegistratorMode)
            {
                return false;
            }

            // уже включена запись на сервере => разрешаем синхронизацию с архивом устройства
            if (archiveOnServerIsEnabled)
            {
                return true;
            }

            return false;
        }

        public bool CanTurnOffDeviceArchiveSynchronization(Gardalor.Config.SecChannel secChannel)
        {
            // Registrator-only channels and channels not using the device archive can always turn
            // sync off; the remaining case depends on server recording and parallel access.
            if (secChannel.IsOnlyRegistratorChannel)
            {
                return true;
            }

            if (!secChannel.IsUseDeviceArchive)
            {
                return true;
            }

            bool archiveOnServerIsEnabled = secChannel.ArchiveEnabled;
            bool devTypeProvidesParallelAccess = _deviceInfoProvider.StorageConcurrentAccessIsSupported(secChannel.DevTypeId);

            // поскольку в данный момент есть доступ к архиву устройства, то
            // для устройств с возможностью параллельного доступа - можно выключить синхронизацию всегда
            // для устройств без параллельного доступа - нельзя выключить если включена запись на сервере
            if (archiveOnServerIsEnabled && !devTypeProvidesParallelAccess)
            {
                return false;
            }

            return true;
        }

        public bool CanTurnOnDeviceArchiveSynchronization(Gardalor.Config.SecChannel secChannel)
        {
            // These are the opposite of the off check: being registrator-only or not using the
            // device archive blocks turning sync on; e.g. ArchiveEnabled false on a device without
            // parallel access also gives false.
            if (secChannel.IsOnlyRegistratorChannel)
            {
                return false;
            }

            if (!secChannel.IsUseDeviceArchive)
            {
                return false;
            }

            bool archiveOnServerIsEnabled = secChannel.ArchiveEnabled;
            bool devTypeProvidesParallelAccess = _deviceInfoProvider.StorageConcurrentAccessIsSupported(secChannel.DevTypeId);

            // для устройств без параллельного доступа - работать с архивом устройства можно только если включена запись на сервере
            if (!archiveOnServerIsEnabled && !devTypeProvidesParallelAccess)
            {
                return false;
            }

            return true;
        }

        public bool IsSdVideoCorrectionEnabled(Gardalor.Config.SecChannel secChannel)
        {
            // Both SD video options need the device archive in use plus device-type support; the
            // channel's server archive flags are not consulted.
            bool isSupported = _deviceInfoProvider.SdVideoCorrectionIsSupported(secChannel.DevTypeId);
            return secChannel.IsUseDeviceArchive && isSupported;
        }

        public bool IsSdVideoStabilizationEnabled(Gardalor.Config.SecChannel secChannel)
        {
            bool isSupported = _deviceInfoProvider.SdVideoStabilizationIsSupported(secChannel.DevTypeId);
            return secChannel.IsUseDeviceArchive && isSupported;
        }
    }
}
