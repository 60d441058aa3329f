/*
 * Shows a warning carrying a help text chosen by a nullable flag, either for one channel or, in
 * group editing, for all channels. A null flag returns the empty result in both modes.
 */
using Configurator.TabCameras.CommonConfigLogic;
using GUISDK;
using GUISDK.Validators;
using Localization.Strings.Configurator;

namespace Configurator.SettingsValidator.Connection
{
	internal class IsChannelDisabledValidator : ObjectValidator<bool?>
	{
		private readonly bool _isGroupSettings;
		private readonly IChannelGeneralSettings _channelGeneralSettings;

		public IsChannelDisabledValidator(bool isGroupSettings,
			IChannelGeneralSettings channelGeneralSettings)
 		{
			_isGroupSettings = isGroupSettings;
			_channelGeneralSettings = channelGeneralSettings;
		}

		protected override ValidationResult GetValidationResult()
		{
			if (_isGroupSettings)
			{
				if (ObjectToValidate == null)
					return GetEmptyValidationResult();

				// In group mode both help texts are formatted with the total channel count, so 12
				// channels put 12 into the message whether the flag is true or false.
				if (ObjectToValidate == true)
					return new ValidationResult(ValidationStatus.Warning, string.Format(ChannelTab.AllCamerasIsOnHelp,
						_channelGeneralSettings.GetAllChannelsCount()));

				return new ValidationResult(ValidationStatus.Warning, string.Format(ChannelTab.AllCamerasIsOffHelp,
						_channelGeneralSettings.GetAllChannelsCount()));
			}

			// For a single channel, true and false each map to their own fixed help text, with no
			// count.
			if (ObjectToValidate == true)
				return new ValidationResult(ValidationStatus.Warning, ChannelTab.CameraIsOnHelp);

			if (ObjectToValidate == false)
				return new ValidationResult(ValidationStatus.Warning, ChannelTab.CameraIsOffHelp);

			return GetEmptyValidationResult();
		}
	}
}
