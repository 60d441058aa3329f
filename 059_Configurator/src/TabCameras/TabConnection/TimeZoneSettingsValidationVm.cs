/*
 * Validates a channel's time zone settings through an ApplyingChannelsCountValidator.
 * UpdateValidation wraps a new ChannelTimeZoneSettingsValidator, built with the group-settings
 * flag, in EnabledFeatureSettings and passes it to the validator. The validator's
 * ValidationStatusChanged runs UpdateValidationResult, which stores the result in ValidationResult
 * and then raises ValidationResultChanged. Dispose only clears ValidationResultChanged's
 * subscribers; the validator subscription stays.
 */
using System;
using GUISDK.Helpers;
using GUISDK.Validators;
using Configurator.SettingsValidator;
using Configurator.TabCameras.CommonConfigLogic;

namespace Configurator.TabCameras.TabConnection
{
    class TimeZoneSettingsValidationVm : BaseViewModel, IDisposable
    {
        public event Action ValidationResultChanged;

        private readonly ApplyingChannelsCountValidator _applyingChannelsCountValidator;
        private readonly IChannelTimeZoneSettings _channelTimeZoneSettings;
        private readonly BasicCameraSettingsVm _basicCameraSettingsVm;

        public TimeZoneSettingsValidationVm(IChannelTimeZoneSettings channelTimeZoneSettings, BasicCameraSettingsVm basicCameraSettingsVm)
        {
            _channelTimeZoneSettings = channelTimeZoneSettings;
            _basicCameraSettingsVm = basicCameraSettingsVm;
            _applyingChannelsCountValidator = new ApplyingChannelsCountValidator();
            _applyingChannelsCountValidator.ValidationStatusChanged += UpdateValidationResult;
        }

        public ValidationResult ValidationResult
        {
            get { return NotifyPropertyGet(() => ValidationResult); }
            set { NotifyPropertySet(() => ValidationResult, value); }
        }

        public void Dispose()
        {
            ValidationResultChanged = null;
        }

        /// <summary>
        /// A new settings validator is built on every call, so IsGroupSettings is re-read each
        /// time.
        /// </summary>
        public void UpdateValidation()
        {
            var channelTimeZoneSettingsValidator = new ChannelTimeZoneSettingsValidator(_channelTimeZoneSettings, _basicCameraSettingsVm.IsGroupSettings);
            var enabledFeatureSettings = new EnabledFeatureSettings(true, _basicCameraSettingsVm, channelTimeZoneSettingsValidator);
            _applyingChannelsCountValidator.UpdateValidationObject(enabledFeatureSettings);
        }

        /// <summary>
        /// The property is set before the event is raised, so handlers read the new
        /// ValidationResult.
        /// </summary>
        private void UpdateValidationResult(ValidationResult validationResult)
        {
            ValidationResult = validationResult;
            if (ValidationResultChanged != null)
            {
                ValidationResultChanged();
            }
        }
    }
}
