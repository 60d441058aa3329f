/*
 * Validates the IO on/off value. With no value the result is empty; in group settings it reports a
 * channel count tied to the chosen value; for one doorphone channel with IO on it shows a status
 * message.
 */
using Configurator.TabCameras;
using GUISDK;
using GUISDK.Validators;
using Localization;

namespace Configurator.SettingsValidator.Connection
{
    internal class IoSettingsValidator : ObjectValidator<bool?>
    {
        private readonly IChannelConnectionSettings _channelConnectionSettings;
        private readonly BasicCameraSettingsVm _basicCameraSettingsVm;

        public IoSettingsValidator(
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
                var channelsWithIo = _channelConnectionSettings.CameraFeaturesSettings.GetCountOfChannelsWithIoActive();

                // False passes the channels without IO active and true passes those with it: with
                // 10 channels and 3 of them IO-active, false reports 7 and true reports 3.
                return ObjectToValidate == false
                    ? new ApplyingMultiChannelsValidationResult(_channelConnectionSettings.CameraFeaturesSettings.GetAllChannelsCount() - channelsWithIo)
                    : new ApplyingMultiChannelsValidationResult(channelsWithIo);
            }

            if (ObjectToValidate.Value)
            {
                // IsDoorphone may be null; a null or false doorphone flag falls through to the
                // empty result, as does IO turned off.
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
