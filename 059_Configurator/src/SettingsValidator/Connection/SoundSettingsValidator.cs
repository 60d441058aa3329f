/*
 * Validates the sound on/off value with the same rules as the IO check, using sound counts. No
 * value gives an empty result, group settings give a channel count, and one doorphone channel with
 * sound on gets a status message.
 */
using Configurator.TabCameras;
using GUISDK;
using GUISDK.Validators;
using Localization;

namespace Configurator.SettingsValidator.Connection
{
    internal class SoundSettingsValidator : ObjectValidator<bool?>
    {
        private readonly IChannelConnectionSettings _channelConnectionSettings;
        private readonly BasicCameraSettingsVm _basicCameraSettingsVm;

        public SoundSettingsValidator(
            IChannelConnectionSettings channelConnectionSettings,
            BasicCameraSettingsVm basicCameraSettingsVm)
        {
            _channelConnectionSettings = channelConnectionSettings;
            _basicCameraSettingsVm = basicCameraSettingsVm;
        }

        protected override ValidationResult GetValidationResult()
        {
            if (!ObjectToValidate.HasValue)
            {
                return GetEmptyValidationResult();
            }

            if (_basicCameraSettingsVm.IsGroupSettings)
            {
                var channelsWithSound = _channelConnectionSettings.CameraFeaturesSettings.GetCountOfChannelsWithSoundActive();

                // Turning sound off reports all channels minus the sound-active ones, and turning
                // it on reports the active ones: 8 channels with 5 sound-active give 3 for false
                // and 5 for true.
                return ObjectToValidate == false
                    ? new ApplyingMultiChannelsValidationResult(_channelConnectionSettings.CameraFeaturesSettings.GetAllChannelsCount() - channelsWithSound)
                    : new ApplyingMultiChannelsValidationResult(channelsWithSound);
            }

            // Only a doorphone flag that is explicitly true yields the status message; a null or
            // false flag falls through to the empty result.
            if (ObjectToValidate.Value)
            {
                if (_basicCameraSettingsVm.IsDoorphone.HasValue)
                {
                    if (_basicCameraSettingsVm.IsDoorphone.Value)
                    {
                        return new ValidationResult(ValidationStatus.Status, Strings.Configurator.ConnectionTab.ForDoorphoneIsStatus);
                    }
                }
            }

            return GetEmptyValidationResult();
        }
    }
}
