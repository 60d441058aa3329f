/*
 * Validates the nullable proxy flag, and a null flag always gives the empty result. In group
 * editing it reports how many channels the choice changes. For a single channel, turning the proxy
 * on warns for doorphones and for channels with a secure connection enabled; the doorphone check
 * is tested first.
 */
using Configurator.TabCameras;
using Configurator.TabCameras.CommonConfigLogic;
using GUISDK;
using GUISDK.Validators;
using Localization.Strings.Configurator;

namespace Configurator.SettingsValidator.Connection
{
	internal class ProxySettingsValidator : ObjectValidator<bool?>
	{
		private readonly IChannelConnectionSettings _channelConnectionSettings;
		private readonly BasicCameraSettingsVm _basicCameraSettingsVm;

		public ProxySettingsValidator(IChannelConnectionSettings channelConnectionSettings,
			BasicCameraSettingsVm basicCameraSettingsVm)
		{
			_channelConnectionSettings = channelConnectionSettings;
			_basicCameraSettingsVm = basicCameraSettingsVm;
		}

		protected override ValidationResult GetValidationResult()
		{
			if (!ObjectToValidate.HasValue)
				return GetEmptyValidationResult();

			if (_basicCameraSettingsVm.IsGroupSettings)
			{
				// True counts channels that already have the proxy active, and false counts the
				// remainder; for example, 8 channels with 5 proxied gives 3.
				var counOfProxyActive = _channelConnectionSettings.GetCountOfChannelsWithProxyIsActive();

				if (!ObjectToValidate.Value)
					return
						new ApplyingMultiChannelsValidationResult(
							_channelConnectionSettings.ChannelGeneralSettings.GetAllChannelsCount() -
								counOfProxyActive);

				return new ApplyingMultiChannelsValidationResult(counOfProxyActive);
			}

			if (!ObjectToValidate.Value)
				return GetEmptyValidationResult();

			if (_basicCameraSettingsVm.IsDoorphone.HasValue &&
				_basicCameraSettingsVm.IsDoorphone.Value)
				return new ValidationResult(ValidationStatus.Warning, ConnectionTab.ForDoorphoneIsStatus);

			// The '== true' test lets a null secure connection state through to the empty result.
			if (_channelConnectionSettings.IsSecureConnectionEnabled == true)
				return new ValidationResult(ValidationStatus.Warning,
					ConnectionTab.SecureConnectionStatusToProxySettingsAvailabilityMessage);

			return GetEmptyValidationResult();
		}
	}
}
