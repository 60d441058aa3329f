/*
 * Validates the ArcRecTemp archive value. For a single channel, a missing or zero value is an
 * error and any other value is OK. In group editing, a missing value passes. A set value gives a
 * result with the number of channels that GetCountOfChannelsWithRecordSpeedIsActive counts.
 */
using Configurator.TabCameras.CommonConfigLogic;
using GUISDK;
using GUISDK.Validators;
using Localization.Strings.Configurator;

namespace Configurator.SettingsValidator.Archive
{
	internal class ArchiveRecTempValidator : Validator
	{
		private readonly IChannelArchiveSettings _channelArchiveSettings;
		private readonly bool _isGroupSetting;


		public ArchiveRecTempValidator(IChannelArchiveSettings channelArchiveSettings, bool isGroupSettings)
		{
			_channelArchiveSettings = channelArchiveSettings;
			_isGroupSetting = isGroupSettings;
		}

		protected override ValidationResult GetValidationResult()
		{
			if (!_isGroupSetting)
			{
				if (!_channelArchiveSettings.ArcRecTemp.HasValue || _channelArchiveSettings.ArcRecTemp.Value == 0)
					return new ValidationResult(ValidationStatus.Error, ChannelTab.ArchRecTempIsNotSet);

				return new ValidationResult(ValidationStatus.OK, string.Empty);
			}


			if (!_channelArchiveSettings.ArcRecTemp.HasValue)
				return new ValidationResult(ValidationStatus.OK, string.Empty);

			return
				new ApplyingMultiChannelsValidationResult(_channelArchiveSettings
					.GetCountOfChannelsWithRecordSpeedIsActive());
		}
	}
}
