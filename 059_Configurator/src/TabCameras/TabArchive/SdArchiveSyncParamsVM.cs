/*
 * Maintains the device (SD or local) archive section of a camera's archive settings. Each bindable
 * property setter writes its value into the channel's DeviceArchiveSettings, adjusts dependent
 * flags and rebuilds the validator inputs. Validator results come back through
 * ValidationStatusChanged handlers into the ValidationResult properties. The constructor reads the
 * device type's capabilities from IDeviceInfoProvider and seeds UseMcArchive and the device
 * archive state, after which CheckIsDeviceArchiveDisabled and SetParams recompute what is enabled.
 * Setters call one another re-entrantly, and group settings skip most of the resets a single
 * channel gets.
 */
using System;
using System.Linq;
using Gardalor.Persistence;
using Configurator.SettingsValidator;
using Configurator.SettingsValidator.Archive;
using Configurator.TabCameras.CommonConfigLogic;
using GUISDK;
using GUISDK.Helpers;
using GUISDK.Validators;

namespace Configurator.TabCameras.TabArchive
{
    internal class SdArchiveSyncParamsVm : BaseViewModel
    {
        private readonly IDeviceInfoProvider _deviceInfoProvider;
        private readonly IChannelArchiveSettings _channelArchiveSettings;
        private readonly BasicCameraSettingsVm _basicCameraSettingsVm;
        /// <summary>
        /// Null when the device type is empty or has no archive support, which is why
        /// UpdateDeviceArchiveValidationObject calls it null-conditionally.
        /// </summary>
        private readonly UseDeviceArchiveValidator _useDeviceArchiveValidator;
        private readonly ApplyingChannelsCountValidator _sdVideoCorrectionValidator;
        private readonly ApplyingChannelsCountValidator _sdVideoStabilizationValidator;
        private readonly ApplyingChannelsCountValidator _deviceArchiveSynchronizationValidator;
        private readonly IUserInteractiveService _userInteractiveService;
        /// <summary>
        /// Read once in the constructor, and only when the archive is supported; otherwise it stays
        /// false.
        /// </summary>
        private readonly bool _deviceSupportsConcurrentAccess;
        /// <summary>
        /// Set only as the last constructor step, so ShouldKeepDeviceArchiveSyncActive never
        /// consults the user service while initial values are pushed through the setters. It stays
        /// false when the constructor returns early.
        /// </summary>
        private readonly bool _isInitialized;

        public SdArchiveSyncParamsVm(
            IDeviceInfoProvider deviceInfoProvider,
            IChannelArchiveSettings channelArchiveSettings,
            BasicCameraSettingsVm basicCameraSettingsVm,
            IUserInteractiveService userInteractiveService
            )
        {
            _deviceInfoProvider = deviceInfoProvider;
            _channelArchiveSettings = channelArchiveSettings;
            _basicCameraSettingsVm = basicCameraSettingsVm;
            _userInteractiveService = userInteractiveService;
            // The three count validators are created and subscribed before any early return, so
            // their update methods work for every device type.
            _sdVideoCorrectionValidator = new ApplyingChannelsCountValidator();
            _sdVideoCorrectionValidator.ValidationStatusChanged += SdVideoCorrectionValidatorOnValidationStatusChanged;
            _sdVideoStabilizationValidator = new ApplyingChannelsCountValidator();
            _sdVideoStabilizationValidator.ValidationStatusChanged += SdVideoStabilizationValidatorOnValidationStatusChanged;
            _deviceArchiveSynchronizationValidator = new ApplyingChannelsCountValidator();
            _deviceArchiveSynchronizationValidator.ValidationStatusChanged +=
                DeviceArchiveSynchronizationValidatorOnValidationStatusChanged;
            var devTypeId = _channelArchiveSettings.ChannelGeneralSettings.DevTypeId;
            // An empty device type leaves nothing to query. The archive is marked unsupported and
            // the rest of initialization, including SetDeviceArchiveParams, is skipped.
            if (devTypeId == Guid.Empty)
            {
                SupportDeviceArchive = false;
                return;
            }

            SupportDeviceArchive = _deviceInfoProvider.ArchiveIsSupported(devTypeId);
            if (!SupportDeviceArchive)
            {
                return;
            }
            _deviceSupportsConcurrentAccess = _deviceInfoProvider.StorageConcurrentAccessIsSupported(devTypeId);
            _useDeviceArchiveValidator = new UseDeviceArchiveValidator(
                channelArchiveSettings,
                _basicCameraSettingsVm,
                deviceInfoProvider);

            _useDeviceArchiveValidator.ValidationStatusChanged += UseDeviceArchiveValidatorOnValidationStatusChanged;
            // This goes through the UseMcArchive setter, which already runs
            // CheckIsDeviceArchiveDisabled and the validators against the stored settings.
            UseMcArchive = channelArchiveSettings.IsArchiveActive;
            // With the special recorder license, UseMcArchive is switched off. If the device also
            // lacks concurrent storage access and the stored device archive flag is undecided
            // (null), device archive use is set to false instead of being left open.
            if (_basicCameraSettingsVm.IsSpecialRecorderLicenseActive)
            {
                if (!_deviceInfoProvider.StorageConcurrentAccessIsSupported(devTypeId) &&
                    _channelArchiveSettings.DeviceArchiveSettings.IsDeviceArchiveActive == null)
                {
                    UseDeviceArchive = false;
                }

                UseMcArchive = false;
            }
            // This runs after the license adjustments so the enabled state reflects the final
            // UseMcArchive value. SetDeviceArchiveParams then loads the storage type and the SD
            // feature flags.
            CheckIsDeviceArchiveDisabled();
            SetDeviceArchiveParams();
            _isInitialized = true;
        }

        public ValidationResult UseDeviceArchiveValidationResult
        {
            get { return NotifyPropertyGet(() => UseDeviceArchiveValidationResult); }
            set { NotifyPropertySet(() => UseDeviceArchiveValidationResult, value); }
        }

        public ValidationResult SdVideoCorrectionValidationResult
        {
            get { return NotifyPropertyGet(() => SdVideoCorrectionValidationResult); }
            set { NotifyPropertySet(() => SdVideoCorrectionValidationResult, value); }
        }

        public ValidationResult SdVideoStabilizationValidationResult
        {
            get { return NotifyPropertyGet(() => SdVideoStabilizationValidationResult); }
            set { NotifyPropertySet(() => SdVideoStabilizationValidationResult, value); }
        }

        public ValidationResult DeviceArchiveSynchronizationValidationResult
        {
            get { return NotifyPropertyGet(() => DeviceArchiveSynchronizationValidationResult); }
            set { NotifyPropertySet(() => DeviceArchiveSynchronizationValidationResult, value); }
        }

        public bool SupportDeviceArchive
        {
            get { return NotifyPropertyGet(() => SupportDeviceArchive); }
            set
            {
                NotifyPropertySet(() => SupportDeviceArchive, value);
                // In group settings UseDeviceArchive is left as is; only a single channel switches
                // it off when support is lost.
                if (!SupportDeviceArchive && !_basicCameraSettingsVm.IsGroupSettings)
                {
                    UseDeviceArchive = false;
                }
            }
        }

        public bool SupportSdVideoCorrection
        {
            get { return NotifyPropertyGet(() => SupportSdVideoCorrection); }
            private set
            {
                NotifyPropertySet(() => SupportSdVideoCorrection, value);
                // SetDeviceArchiveParams loads the stored flag first and this support flag
                // afterwards, so an unsupported device ends with correction off.
                if (!SupportSdVideoCorrection)
                {
                    SdVideoCorrectionIsActive = false;
                }
            }
        }

        public bool SupportSdStabilization
        {
            get { return NotifyPropertyGet(() => SupportSdStabilization); }
            private set
            {
                NotifyPropertySet(() => SupportSdStabilization, value);
                // Same order as correction: an unsupported device ends with stabilization off
                // whatever was stored.
                if (!SupportSdStabilization)
                {
                    SdVideoStabilizationIsActive = false;
                }
            }
        }

        public bool? UseMcArchive
        {
            get { return NotifyPropertyGet(() => UseMcArchive); }
            set
            {
                NotifyPropertySet(() => UseMcArchive, value);
                // Turning UseMcArchive off also turns sync off for a single channel.
                // ShouldKeepDeviceArchiveSyncActive returns false here because UseMcArchive is no
                // longer true, so no confirmation is asked.
                if (UseMcArchive == false && !_basicCameraSettingsVm.IsGroupSettings)
                {
                    DeviceArchiveSyncIsActive = false;
                }

                CheckIsDeviceArchiveDisabled();
                UpdateDeviceArchiveValidationObject();
                UpdateDeviceArchiveSynchronizationValidationObject();
            }
        }

        public bool DeviceArchiveSyncIsEnabled
        {
            get { return NotifyPropertyGet(() => DeviceArchiveSyncIsEnabled); }
            set { NotifyPropertySet(() => DeviceArchiveSyncIsEnabled, value); }
        }

        public bool? UseDeviceArchive
        {
            get { return NotifyPropertyGet(() => UseDeviceArchive); }
            set
            {
                // This equality check stops the recursion. CheckIsDeviceArchiveDisabled below
                // calls SetParams, which assigns UseDeviceArchive again from the stored settings.
                if (UseDeviceArchive == value)
                {
                    return;
                }

                // Only a change from false to true on a device without concurrent access forces
                // sync on; a change from null to true leaves it alone. Example: false to true with
                // no concurrent access sets DeviceArchiveSyncIsActive to true before the new value
                // is stored.
                if (UseDeviceArchive == false && _deviceSupportsConcurrentAccess == false && value == true)
                {
                    DeviceArchiveSyncIsActive = true;
                }

                NotifyPropertySet(() => UseDeviceArchive, value);
                _channelArchiveSettings.DeviceArchiveSettings.IsDeviceArchiveActive = value;
                // Any value other than true (false or null) clears both SD features for a single
                // channel.
                if (value != true && !_basicCameraSettingsVm.IsGroupSettings)
                {
                    SdVideoCorrectionIsActive = false;
                    SdVideoStabilizationIsActive = false;
                }

                // SetParams may write a different value back through this setter. With the special
                // license and concurrent access it forces true, so setting false ends as true
                // after the nested call. The validator updates below then see that final value.
                CheckIsDeviceArchiveDisabled();
                UpdateDeviceArchiveSynchronizationValidationObject();
                UpdateDeviceArchiveValidationObject();
            }
        }

        public bool? DeviceArchiveSyncIsActive
        {
            get { return NotifyPropertyGet(() => DeviceArchiveSyncIsActive); }
            set
            {
                // A request to turn sync off is dropped when ShouldKeepDeviceArchiveSyncActive
                // says so. The stored setting and the bound value then keep their previous state.
                if (value == false && ShouldKeepDeviceArchiveSyncActive())
                {
                    return;
                }

                _channelArchiveSettings.DeviceArchiveSettings.IsDeviceArchiveSyncActive = value;
                NotifyPropertySet(() => DeviceArchiveSyncIsActive, value);
                UpdateDeviceArchiveSynchronizationValidationObject();
            }
        }

        public bool IsDeviceArchiveDisabledToChanged
        {
            get { return NotifyPropertyGet(() => IsDeviceArchiveDisabledToChanged); }
            private set { NotifyPropertySet(() => IsDeviceArchiveDisabledToChanged, value); }
        }

        public bool? SdVideoCorrectionIsActive
        {
            get { return NotifyPropertyGet(() => SdVideoCorrectionIsActive); }
            set
            {
                NotifyPropertySet(() => SdVideoCorrectionIsActive, value);
                _channelArchiveSettings.DeviceArchiveSettings.SdVideoCorrectionIsActive = value;
                UpdateSdVideoCorrectionValidationObject();
            }
        }

        public bool? SdVideoStabilizationIsActive
        {
            get { return NotifyPropertyGet(() => SdVideoStabilizationIsActive); }
            set
            {
                NotifyPropertySet(() => SdVideoStabilizationIsActive, value);
                _channelArchiveSettings.DeviceArchiveSettings.SdVideoStabilizationIsActive = value;
                UpdateSdVideoStabilizationValidationObject();
            }
        }

        public bool IsStorageTypeSd
        {
            get { return NotifyPropertyGet(() => IsStorageTypeSd); }
            private set { NotifyPropertySet(() => IsStorageTypeSd, value); }
        }

        private bool ShouldKeepDeviceArchiveSyncActive()
        {
            // Sync is only protected while UseMcArchive is exactly true; false or null lets it go.
            if (UseMcArchive != true)
            {
                return false;
            }

            // All four conditions must hold: sync is on, the device archive is in use, there is no
            // concurrent storage access, and construction has finished. Only then is the user
            // service asked, and a false answer keeps sync on.
            var offsyncArchiveIsNotSupported = DeviceArchiveSyncIsActive == true && UseDeviceArchive == true &&
                                               !_deviceSupportsConcurrentAccess && _isInitialized;
            return offsyncArchiveIsNotSupported && !_userInteractiveService.CanTurnOffSyncDeviceArchiveAndMc();
        }

        private void UpdateDeviceArchiveSynchronizationValidationObject()
        {
            // A new EnabledFeatureSettings is built on every call. It pairs the current flag with
            // the basic camera settings and a per-feature multichannel validator, and the result
            // arrives through the matching ValidationStatusChanged handler.
            var isActiveValidator = new DeviceArchiveSynchronizationIsActiveTypeMultiChannelValidator(_channelArchiveSettings);
            var enabledFeatureSettings = new EnabledFeatureSettings(DeviceArchiveSyncIsActive, _basicCameraSettingsVm, isActiveValidator);
            _deviceArchiveSynchronizationValidator.UpdateValidationObject(enabledFeatureSettings);
        }

        private void UpdateSdVideoStabilizationValidationObject()
        {
            var isActiveValidator = new SdVideoStabilizationIsActiveTypeMultiChannelValidator(_channelArchiveSettings);
            var enabledFeatureSettings = new EnabledFeatureSettings(
                SdVideoStabilizationIsActive,
                _basicCameraSettingsVm,
                isActiveValidator);
            _sdVideoStabilizationValidator.UpdateValidationObject(enabledFeatureSettings);
        }

        private void UpdateSdVideoCorrectionValidationObject()
        {
            var isActiveValidator = new SdVideoCorrectionIsActiveTypeMultiChannelValidator(_channelArchiveSettings);
            var enabledFeatureSettings = new EnabledFeatureSettings(SdVideoCorrectionIsActive, _basicCameraSettingsVm, isActiveValidator);
            _sdVideoCorrectionValidator.UpdateValidationObject(enabledFeatureSettings);
        }

        private void UpdateDeviceArchiveValidationObject()
        {
            // The validator exists only when the device type supports an archive, hence the
            // null-conditional call.
            _useDeviceArchiveValidator?.UpdateValidationObject(UseDeviceArchive);
        }

        /// <summary>
        /// Each handler only copies the validator's result into its bound property, which raises
        /// the change notification for the view.
        /// </summary>
        private void DeviceArchiveSynchronizationValidatorOnValidationStatusChanged(ValidationResult validationResult)
        {
            DeviceArchiveSynchronizationValidationResult = validationResult;
        }

        private void SdVideoStabilizationValidatorOnValidationStatusChanged(ValidationResult validationResult)
        {
            SdVideoStabilizationValidationResult = validationResult;
        }

        private void SdVideoCorrectionValidatorOnValidationStatusChanged(ValidationResult validationResult)
        {
            SdVideoCorrectionValidationResult = validationResult;
        }

        private void UseDeviceArchiveValidatorOnValidationStatusChanged(ValidationResult validationResult)
        {
            UseDeviceArchiveValidationResult = validationResult;
        }

        private void SetDeviceArchiveParams()
        {
            var devTypeId = _channelArchiveSettings.ChannelGeneralSettings.DevTypeId;
            // The storage type is saved into the settings as well as checked here. SD is tested
            // first, so a type with both flags counts as SD. A type with neither flag leaves
            // IsStorageTypeSd unchanged.
            _channelArchiveSettings.DeviceArchiveSettings.DeviceStorageType = _deviceInfoProvider.GetDeviceStorageType(devTypeId);
            if (_channelArchiveSettings.DeviceArchiveSettings.DeviceStorageType.HasFlag(DeviceStorageType.SD))
            {
                IsStorageTypeSd = true;
            }
            else if (_channelArchiveSettings.DeviceArchiveSettings.DeviceStorageType.HasFlag(DeviceStorageType.LOCAL))
            {
                IsStorageTypeSd = false;
            }

            // Playback speeds are loaded only for a single channel. A null result from the
            // provider stays null rather than becoming an empty list.
            if (!_basicCameraSettingsVm.IsGroupSettings)
            {
                var speeds = _deviceInfoProvider.GetArchivePlaybackSpeeds(devTypeId);
                _channelArchiveSettings.ArchivePlaybackSpeeds = speeds?.ToList();
            }

            // Reassigning the stored values runs their setters, which write them back unchanged
            // and refresh the SD validators. The support flags set afterwards can then force them
            // to false.
            SdVideoCorrectionIsActive = _channelArchiveSettings.DeviceArchiveSettings.SdVideoCorrectionIsActive;
            SdVideoStabilizationIsActive = _channelArchiveSettings.DeviceArchiveSettings.SdVideoStabilizationIsActive;
            SupportSdVideoCorrection = _deviceInfoProvider.SdVideoCorrectionIsSupported(devTypeId);
            SupportSdStabilization = _deviceInfoProvider.SdVideoStabilizationIsSupported(devTypeId);
        }

        private void SetParamsForGroupSettings()
        {
            IsDeviceArchiveDisabledToChanged = false;
            DeviceArchiveSyncIsEnabled = true;
        }

        private void CheckIsDeviceArchiveDisabled()
        {
            // Group settings skip every capability check: the device archive stays changeable and
            // sync stays enabled. UseDeviceArchive and sync activity are not touched.
            if (_basicCameraSettingsVm.IsGroupSettings)
            {
                SetParamsForGroupSettings();
                return;
            }

            var devTypeId = _channelArchiveSettings.ChannelGeneralSettings.DevTypeId;
            var deviceSupportsConcurrentAccess = _deviceInfoProvider.StorageConcurrentAccessIsSupported(devTypeId);
            var isDeviceArchiveActive = _channelArchiveSettings.DeviceArchiveSettings.IsDeviceArchiveActive;
            // With the special recorder license, sync is never enabled or active. With concurrent
            // access the device archive is also forced on and locked, the only case where
            // IsDeviceArchiveDisabledToChanged becomes true.
            if (_basicCameraSettingsVm.IsSpecialRecorderLicenseActive)
            {
                if (deviceSupportsConcurrentAccess)
                {
                    SetParams(true, true, false, false);
                }
                else
                {
                    SetParams(isDeviceArchiveActive, false, false, false);
                }

                return;
            }

            // Without the license, sync is enabled only while UseMcArchive is true. With
            // concurrent access and UseMcArchive not true, sync is disabled but keeps its stored
            // activity.
            if (deviceSupportsConcurrentAccess)
            {
                SetParams(
                    isDeviceArchiveActive, 
                    false, 
                    UseMcArchive == true, 
                    _channelArchiveSettings.DeviceArchiveSettings.IsDeviceArchiveSyncActive);
            }
            else
            {
                // Without concurrent access and with UseMcArchive not true, sync is also switched
                // off. For example, the call becomes SetParams(stored flag, false, false, false).
                if (UseMcArchive == true)
                {
                    SetParams(isDeviceArchiveActive, false, true, _channelArchiveSettings.DeviceArchiveSettings.IsDeviceArchiveSyncActive);
                }
                else
                {
                    SetParams(isDeviceArchiveActive, false, false, false);
                }
            }
        }

        private void SetParams(bool? useDeviceArchive, bool isDeviceArchiveDisabledToChanged, bool deviceArchiveSyncIsEnabled, bool? deviceArchiveSyncIsActive)
        {
            // Assigning UseDeviceArchive can re-enter CheckIsDeviceArchiveDisabled; the equality
            // check in its setter ends that loop once the value matches.
            UseDeviceArchive = useDeviceArchive;
            IsDeviceArchiveDisabledToChanged = isDeviceArchiveDisabledToChanged;
            // Only an explicit false overrides the sync arguments; null and true pass them
            // through. Example: SetParams(false, false, true, true) still leaves sync inactive and
            // disabled.
            if (useDeviceArchive == false)
            {
                DeviceArchiveSyncIsActive = false;
                DeviceArchiveSyncIsEnabled = false;
            }
            else
            {
                DeviceArchiveSyncIsActive = deviceArchiveSyncIsActive;
                DeviceArchiveSyncIsEnabled = deviceArchiveSyncIsEnabled;
            }
        }
    }
}
