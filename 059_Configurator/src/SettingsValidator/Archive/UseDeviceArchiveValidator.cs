/*
 * Validates the nullable 'use device archive' choice. In group editing, a null value means nothing
 * was chosen and yields the empty result; otherwise it reports how many channels the choice will
 * change. For a single channel, it warns when the special recorder license is active and the
 * device type supports concurrent storage access. Otherwise it returns the empty result.
 */
using Configurator.TabCameras;
using Configurator.TabCameras.CommonConfigLogic;
using GUISDK;
using GUISDK.Validators;
using Localization.Strings.Configurator;

namespace Configurator.SettingsValidator.Archive
{
	internal class UseDeviceArchiveValidator : ObjectValidator<bool?>
	{
		private readonly IChannelArchiveSettings _channelArchiveSettings;
		private readonly BasicCameraSettingsVm _basicCameraSettingsVm;
		private readonly IDeviceInfoProvider _deviceInfoProvider;

		public UseDeviceArchiveValidator(IChannelArchiveSettings channelArchiveSettings,
			BasicCameraSettingsVm basicCameraSettingsVm,
			IDeviceInfoProvider deviceInfoProvider)
		{
			_channelArchiveSettings = channelArchiveSettings;
			_basicCameraSettingsVm = basicCameraSettingsVm;
			_deviceInfoProvider = deviceInfoProvider;
		}

		protected override ValidationResult GetValidationResult()
		{
			if (_basicCameraSettingsVm.IsGroupSettings)
			{
				if (ObjectToValidate == null)
					return ValidationResult.Empty;

				// True counts channels already using the device archive, and false counts the
				// rest; for example, 10 channels with 3 active gives 7.
				var channelCount = (ObjectToValidate == true)
					? _channelArchiveSettings.DeviceArchiveSettings.GetCountOfChannelsWithDeviceArchiveIsActive()
					: (_channelArchiveSettings.ChannelGeneralSettings.GetAllChannelsCount() - _channelArchiveSettings.DeviceArchiveSettings.GetCountOfChannelsWithDeviceArchiveIsActive());

				return new ApplyingMultiChannelsValidationResult(channelCount);
			}

			var storageConcurrentAccessIsSupported =
				_deviceInfoProvider.StorageConcurrentAccessIsSupported(_channelArchiveSettings.ChannelGeneralSettings.DevTypeId);
			if (_basicCameraSettingsVm.IsSpecialRecorderLicenseActive && storageConcurrentAccessIsSupported)
				return new ValidationResult(ValidationStatus.Warning, Localization.Strings.Configurator.ChannelSettingsEditor.CannotTurnOffUseDeviceArchive);

			return ValidationResult.Empty;

		}
	}
}
