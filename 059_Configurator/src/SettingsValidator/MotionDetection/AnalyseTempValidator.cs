/*
 * Checks the analysis setting of motion detection. For one channel, the setting must be set and
 * nonzero. For a group, it yields a channel-count warning or an error.
 */
using GUISDK.Validators;
using CommonStrings = Localization.Strings;
using Configurator.TabCameras.CommonConfigLogic;

namespace Configurator.SettingsValidator.MotionDetection
{
	internal class AnalyseTempValidator : Validator
	{
		private readonly bool _isGroupSettings;
		private readonly IChannelMotionDetectionSettings _channelMotionDetectionSettings;

		/// <summary>
		/// Reset to false on each validation. It is set only by the group branch, when AnalyzeTemp
		/// is zero or below.
		/// </summary>
		public bool AreSettingsIncorrect { get; protected set; }

		public AnalyseTempValidator(IChannelMotionDetectionSettings channelMotionDetectionSettings, bool isGroupSettings)
		{
			_isGroupSettings = isGroupSettings;
			_channelMotionDetectionSettings = channelMotionDetectionSettings;
		}

		protected override ValidationResult GetValidationResult()
		{
			AreSettingsIncorrect = false;
			
			if (!_isGroupSettings)
			{
				if (_channelMotionDetectionSettings.AnalyzeTemp.HasValue && _channelMotionDetectionSettings.AnalyzeTemp != 0)
					return new ValidationResult(GUISDK.ValidationStatus.No, string.Empty);

				return new ValidationResult(GUISDK.ValidationStatus.Error, CommonStrings.Configurator.ChannelTab.AnalyseTempIsNotSet);
			}

			// In group mode a null AnalyzeTemp passes, and the two mode flags are checked before
			// the value. With optimized mode on and AnalyzeTemp 0, the result is a count warning,
			// not an error.
			if (!_channelMotionDetectionSettings.AnalyzeTemp.HasValue)
				return new ValidationResult(GUISDK.ValidationStatus.No, string.Empty);

			if (_channelMotionDetectionSettings.IsUsingOptimizedAnalyzeTempActive == true)
				return new ApplyingMultiChannelsValidationResult(_channelMotionDetectionSettings.GetCountOfChannelsWithUsingOptimizedAnalyzeTemp());

			if (_channelMotionDetectionSettings.IsUsingOnlyIFrameActive == true)
				return new ApplyingMultiChannelsValidationResult(_channelMotionDetectionSettings.GetCountOfChannelsWithUsingOnlyIFrameIsActive());

			if (_channelMotionDetectionSettings.AnalyzeTemp <= 0)
			{
				AreSettingsIncorrect = true;
				return new ValidationResult(GUISDK.ValidationStatus.Error, CommonStrings.Configurator.ChannelTab.AnalyseTempIsNotSet);
			}

			// In a group, a positive value reports how many channels have analysis active.
			return new ApplyingMultiChannelsValidationResult(_channelMotionDetectionSettings.GetCountOfChannelsWithAnalyseTempIsActive());
		}
	}
}
