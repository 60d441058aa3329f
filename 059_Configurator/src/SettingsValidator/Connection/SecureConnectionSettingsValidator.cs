/*
 * Validates the nullable secure connection flag only in group editing; a null flag or
 * single-channel editing gives the empty result.
 */
using Configurator.TabCameras;
using Configurator.TabCameras.CommonConfigLogic;
using GUISDK.Validators;

namespace Configurator.SettingsValidator.Connection
{
	internal class SecureConnectionSettingsValidator : ObjectValidator<bool?>
	{
		private readonly IChannelConnectionSettings _channelConnectionSettings;
		private readonly BasicCameraSettingsVm _basicCameraSettingsVm;

		public SecureConnectionSettingsValidator(IChannelConnectionSettings channelConnectionSettings,
			BasicCameraSettingsVm basicCameraSettingsVm)
		{
			_channelConnectionSettings = channelConnectionSettings;
			_basicCameraSettingsVm = basicCameraSettingsVm;
		}

		protected override ValidationResult GetValidationResult()
		{
			if (!ObjectToValidate.HasValue)
				return GetEmptyValidationResult();

			if (!_basicCameraSettingsVm.IsGroupSettings)
				return GetEmptyValidationResult();

			// Both counts come from CameraFeaturesSettings. True reports the channels with a
			// secure connection enabled and false reports the rest; for example, 6 channels with 2
			// enabled gives 4.
			var counOfSecureEnabled = _channelConnectionSettings.CameraFeaturesSettings.GetCountOfChannelsWithSecureConnectionEnabled();

			if (ObjectToValidate.Value)
				return new ApplyingMultiChannelsValidationResult(counOfSecureEnabled);

			return
				new ApplyingMultiChannelsValidationResult(
					_channelConnectionSettings.CameraFeaturesSettings.GetAllChannelsCount() - counOfSecureEnabled);
		}
	}
}
