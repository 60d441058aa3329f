/*
 * Validates the device password only in group settings; single-channel editing always gives the
 * empty result, even for an empty password.
 */
using Configurator.TabCameras;
using GUISDK;
using GUISDK.Validators;

namespace Configurator.SettingsValidator.Connection
{
    internal class PasswordValidator : ObjectValidator<string>
    {
        private readonly IChannelConnectionSettings _channelConnectionSettings;
        private readonly BasicCameraSettingsVm _basicCameraSettingsVm;

        public PasswordValidator(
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
                return GetEmptyValidationResult();
            }

            // Follows the same rule as the group-settings login check: null or empty succeeds, and
            // anything else reports the count of all channels from the general settings.
            return string.IsNullOrEmpty(ObjectToValidate)
                ? new ValidationResult(ValidationStatus.Success, string.Empty) : 
                new ApplyingMultiChannelsValidationResult(_channelConnectionSettings.ChannelGeneralSettings.GetAllChannelsCount());
        }
    }
}
