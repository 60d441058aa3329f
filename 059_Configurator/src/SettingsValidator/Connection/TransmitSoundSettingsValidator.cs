/*
 * Validates the transmit-sound on/off value. No value gives an empty result, group settings report
 * a channel count that depends on the chosen value, and one doorphone channel with transmit sound
 * on gets a status notice.
 */
using Configurator.TabCameras;
using GUISDK;
using GUISDK.Validators;
using Localization;

namespace Configurator.SettingsValidator.Connection
{
    internal class TransmitSoundSettingsValidator : ObjectValidator<bool?>
    {
        private readonly IChannelConnectionSettings _channelConnectionSettings;
        private readonly BasicCameraSettingsVm _basicCameraSettingsVm;

        public TransmitSoundSettingsValidator(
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
                var channelsWithTransmitSound = _channelConnectionSettings.CameraFeaturesSettings.GetCountOfChannelsWithTransmitSoundActive();

                // False reports all channels minus those with transmit sound active, and true
                // reports the active ones: 12 channels with 4 active give 8 for false and 4 for
                // true. The active count is read once before the branch, so both paths use the
                // same value.
                return ObjectToValidate == false
                    ? new ApplyingMultiChannelsValidationResult(_channelConnectionSettings.CameraFeaturesSettings.GetAllChannelsCount()
                                                                - channelsWithTransmitSound)
                    : new ApplyingMultiChannelsValidationResult(channelsWithTransmitSound);
            }

            // For one channel, only a true value together with a doorphone flag set to true
            // returns the status; a null or false flag, or a false value, ends at the empty
            // result.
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
