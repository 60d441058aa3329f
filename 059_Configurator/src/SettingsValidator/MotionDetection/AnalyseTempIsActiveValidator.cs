/*
 * Checks the analysis settings for the detecting mode chosen in
 * AnalyseTempIsActiveValidationSettings. It returns a warning, a channel-count warning or an empty
 * result. Each mode has its own method. Inside each one, the branch depends on whether the screen
 * edits a group of channels.
 */
using GUISDK.Validators;
using Configurator.TabCameras;
using Gardalor.Config;
using CommonStrings = Localization.Strings;

namespace Configurator.SettingsValidator.MotionDetection
{
	internal class AnalyseTempIsActiveValidator : ObjectValidator<AnalyseTempIsActiveValidationSettings>
	{
		/// <summary>
		/// Captured once in the constructor from the view model and never refreshed.
		/// </summary>
		private readonly bool _isGroupSettings;
		public AnalyseTempIsActiveValidator(BasicCameraSettingsVm basicCameraSettingsVm)
		{
			_isGroupSettings = basicCameraSettingsVm.IsGroupSettings;
		}

		protected override ValidationResult GetValidationResult()
		{
			if (ObjectToValidate == null)
				return ValidationResult.Empty;

			switch (ObjectToValidate.SelectedDetectingType)
			{
				case AnalyseTempIsActiveValidationSettings.DetectingType.Unknown:
					return ValidationResult.Empty;

				case AnalyseTempIsActiveValidationSettings.DetectingType.Optimized:
					return GetOptimizedValidationResult();

				case AnalyseTempIsActiveValidationSettings.DetectingType.IframesOnly:
					return GetIFramesOnlyValidationResult();

				case AnalyseTempIsActiveValidationSettings.DetectingType.Fixed:
					return GetFixedValidationResult();

				default:
					return ValidationResult.Empty;
			}
		}

		private ValidationResult GetOptimizedValidationResult()
		{
			if (ObjectToValidate.ChannelMotionDetectionSettings == null)
				return ValidationResult.Empty;
			if (_isGroupSettings)
				return new ApplyingMultiChannelsValidationResult(ObjectToValidate.ChannelMotionDetectionSettings.GetCountOfChannelsWithUsingOptimizedAnalyzeTemp());

			// On the single-channel path, the format of the stream used for analysis decides
			// whether the I-frame hint applies. The stream type defaults when AnalyseStreamType is
			// null.
			var cameraStreamsSettings = ObjectToValidate.CameraStreamsSettingsEditor;
			var streamFormat = cameraStreamsSettings.GetStreamFormat(cameraStreamsSettings.AnalyseStreamType.GetValueOrDefault());
			bool isH264 = streamFormat == VideoStreamFormats.H264;
			bool isMJPEG = streamFormat == VideoStreamFormats.MJPEG;

			// The hint appears only for H264 or MJPEG streams while I-frame-only analysis is false
			// or null. Other formats return no issue.
			if (ObjectToValidate.ChannelMotionDetectionSettings.IsUsingOnlyIFrameActive != true && (isH264 || isMJPEG))
				return new ValidationResult(GUISDK.ValidationStatus.Warning, CommonStrings.Configurator.ChannelTab.UseOnlyIFramesHelp);

			return new ValidationResult(GUISDK.ValidationStatus.No, string.Empty);
		}

		private ValidationResult GetIFramesOnlyValidationResult()
		{
			// I-frame-only mode needs no warning for one channel. In a group, it reports how many
			// channels use the mode, but only while the flag is true.
			if (!_isGroupSettings)
				return GetEmptyValidationResult();

			if (ObjectToValidate?.ChannelMotionDetectionSettings?.IsUsingOnlyIFrameActive != true)
				return ValidationResult.Empty;

			return new ApplyingMultiChannelsValidationResult(ObjectToValidate.ChannelMotionDetectionSettings.GetCountOfChannelsWithUsingOnlyIFrameIsActive());
		}

		private ValidationResult GetFixedValidationResult()
		{
			// Fixed mode warns about server load only for a single channel. In a group, both
			// remaining branches return an empty result.
			if (!_isGroupSettings)
                return new ValidationResult(GUISDK.ValidationStatus.Warning, CommonStrings.Configurator.ChannelsGroupEditor.CanIncreaseServerCpu);

			if (ObjectToValidate.ChannelMotionDetectionSettings == null)
				return GetEmptyValidationResult();

			return ValidationResult.Empty;
		}
	}
}
