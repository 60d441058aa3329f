/*
 * Validates the device login. For one channel, an empty login gives a status notice that no login
 * is specified. In group settings, an empty login succeeds and a non-empty one reports the count
 * of all channels.
 */
using Configurator.TabCameras;
using GUISDK;
using GUISDK.Validators;
using Localization;

namespace Configurator.SettingsValidator.Connection
{
    internal class LoginValidator : ObjectValidator<string>
    {
        private readonly IChannelConnectionSettings _channelConnectionSettings;
        private readonly BasicCameraSettingsVm _basicCameraSettingsVm;

        public LoginValidator(
            IChannelConnectionSettings channelConnectionSettings,
            BasicCameraSettingsVm basicCameraSettingsVm)
        {
            _channelConnectionSettings = channelConnectionSettings;
            _basicCameraSettingsVm = basicCameraSettingsVm;
        }

        protected override ValidationResult GetValidationResult()
        {
            if (!_basicCameraSettingsVm.IsGroupSettings)
            {
                return GetValidationResultForOneChannel();
            }

            // Null and empty strings are treated alike here and in the single-channel check.
            if (string.IsNullOrEmpty(ObjectToValidate))
            {
                return new ValidationResult(ValidationStatus.Success, string.Empty);
            }

            // The count covers every channel in the general settings, whatever each channel's own
            // login is.
            return new ApplyingMultiChannelsValidationResult(_channelConnectionSettings.ChannelGeneralSettings.GetAllChannelsCount());
        }

        private ValidationResult GetValidationResultForOneChannel()
        {
            if (string.IsNullOrEmpty(ObjectToValidate))
            {
                return new ValidationResult(ValidationStatus.Status, Strings.Configurator
                    .ChannelSettingsEditor.DeviceLoginNotSpecified);
            }

            return new ValidationResult(ValidationStatus.Success, string.Empty);
        }
    }
}
