/*
 * Validates archive thinning only in group editing; for a single channel it returns the empty
 * result at once. With layer 1 inactive, it stays silent when both archive depths are unset, and
 * otherwise warns with the count of channels that have thinning active. With layer 1 active,
 * incomplete layer 1 or layer 2 settings are an error, and complete ones lead to the same warning.
 */
using Gardalor.Config;
using Configurator.TabCameras;
using Configurator.TabCameras.CommonConfigLogic;
using GUISDK;
using GUISDK.Validators;
using Localization.Strings.Configurator;
using System;

namespace Configurator.SettingsValidator.Archive
{
	internal class ThinningSettingsValidator : Validator
	{
		private readonly IChannelArchiveThinningSettings _channelArchiveSettings;
		private readonly BasicCameraSettingsVm _basicCameraSettingsVm;

		public ThinningSettingsValidator(IChannelArchiveThinningSettings channelArchiveSettings,
			BasicCameraSettingsVm basicCameraSettingsVm)
		{
			_channelArchiveSettings = channelArchiveSettings;
			_basicCameraSettingsVm = basicCameraSettingsVm;
		}

		protected override ValidationResult GetValidationResult()
		{
			if (!_basicCameraSettingsVm.IsGroupSettings)
				return GetEmptyValidationResult();

			Gardalor.Config.IArchiveLayerThinningSettings layer1Settings;
			if (_channelArchiveSettings.IsLayer1Active != true)
			{
				// A depth within 0.01 of -1, or no depth at all, counts as unset; a depth of 3
				// days makes this false.
				var maxDeepness1IsZero = !_channelArchiveSettings.ArchiveMinDeepnessInDays.HasValue ||
										 Math.Abs(_channelArchiveSettings.ArchiveMinDeepnessInDays.Value - -1) < 0.01;
				var maxDeepness2IsZero = !_channelArchiveSettings.ArchiveMaxDeepnessInDays.HasValue ||
										 Math.Abs(_channelArchiveSettings.ArchiveMaxDeepnessInDays.Value - -1) < 0.01;

				if (maxDeepness1IsZero &&
					maxDeepness2IsZero)
					return GetEmptyValidationResult();

				return GetSuggestionForGroupSettings();
			}

			layer1Settings = _channelArchiveSettings.Layer1Settings;

			// Layer 1 must have its maximum depth and required fps, and the archive minimum depth
			// must be set and not -1; any gap gives the error.
			if ((layer1Settings == null) ||
				(!layer1Settings.NullableMaxDeepnessInDays.HasValue) ||
				(!layer1Settings.NullableRequiredFps.HasValue) ||
				(!_channelArchiveSettings.ArchiveMinDeepnessInDays.HasValue) ||
				(_channelArchiveSettings.ArchiveMinDeepnessInDays == -1))
					return new ValidationResult(ValidationStatus.Error, ChannelsGroupEditor.ThinningSettingsAreIncorrect);
						// Description in localization file.

			if (_channelArchiveSettings.IsLayer2Active != true)
				return GetSuggestionForGroupSettings();

			// Layer 2 repeats the depth and fps checks on its own settings, but here the minimum
			// depth is only checked for presence.
			var layer2Settings = _channelArchiveSettings.Layer2Settings;

			if ((layer2Settings == null) ||
				(!layer2Settings.NullableMaxDeepnessInDays.HasValue) ||
				(!layer2Settings.NullableRequiredFps.HasValue) ||
				(!_channelArchiveSettings.ArchiveMinDeepnessInDays.HasValue))
					return new ValidationResult(ValidationStatus.Error, ChannelsGroupEditor.ThinningSettingsAreIncorrect);

			return GetSuggestionForGroupSettings();
		}

		/// <summary>
		/// The warning text is formatted with the number of channels with thinning active, so 4
		/// such channels put 4 into the message.
		/// </summary>
		private ValidationResult GetSuggestionForGroupSettings()
		{
			var channelCount = _channelArchiveSettings.GetCountOfChannelsWithArchiveThinningIsActive();

			return new ValidationResult(ValidationStatus.Warning,
				string.Format(ChannelsGroupEditor.ArchiveTimeSettingsForNChannels, channelCount));
		}
	}
}
