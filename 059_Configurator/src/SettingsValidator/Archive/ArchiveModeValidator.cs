/*
 * Checks a channel's archive mode against its motion detector state. For a single channel the
 * result is OK when the detector is active or recording is constant or manual. It is a warning
 * when recording depends on detection while the detector is off, either directly or through a
 * detection interval in the weekly schedule. In group editing, mode Nothing passes, and any other
 * mode reports how many channels have archiving active.
 */
using Gardalor.Config;
using Configurator.TabCameras;
using Configurator.TabCameras.CommonConfigLogic;
using GUISDK;
using GUISDK.Validators;
using Localization.Strings.Configurator;

namespace Configurator.SettingsValidator.Archive
{
	internal class ArchiveModeValidator : Validator
	{
		private readonly IChannelArchiveSettings _channelArchiveSettings;
		private readonly BasicCameraSettingsVm _basicCameraSettingsVm;

		public ArchiveModeValidator(IChannelArchiveSettings channelArchiveSettings,
			BasicCameraSettingsVm basicCameraSettingsVm)
		{
			_channelArchiveSettings = channelArchiveSettings;
			_basicCameraSettingsVm = basicCameraSettingsVm;
		}

		protected override ValidationResult GetValidationResult()
		{
			var channelArchiveSettings = _channelArchiveSettings;

			if (!_basicCameraSettingsVm.IsGroupSettings)
			{
				// The test is '== true', so a null detector state falls through to the mode checks
				// in the same way as false.
				if (_basicCameraSettingsVm.MotionDetectorIsActive == true) 
					return new ValidationResult(ValidationStatus.OK, string.Empty);

				var archiveMode = channelArchiveSettings.ArchiveMode;

				if ((archiveMode == ChannelArchiveModes.Constant) || (archiveMode == ChannelArchiveModes.Manual))
					return new ValidationResult(ValidationStatus.OK, string.Empty);

				if (archiveMode == ChannelArchiveModes.DetectorAndSchedule)
					return new ValidationResult(ValidationStatus.Warning,
						Localization.Strings.Configurator.ChannelSettingsEditor.AttentionMdNotEnabledButRecordIsOn);

				// A null schedule is treated as having no detection intervals, so it ends in the
				// OK result below.
				var scheduleWeekIntervals = channelArchiveSettings.ArchiveSheduleWeekIntervals;
				if ((scheduleWeekIntervals != null) && scheduleWeekIntervals.AnyIntervalsByDetection)
					return new ValidationResult(ValidationStatus.Warning,
						Localization.Strings.Configurator.ChannelSettingsEditor.AttentionMdNotEnabledButRecordIsOn);

				return new ValidationResult(ValidationStatus.OK, string.Empty);

				
			}
			if (channelArchiveSettings.ArchiveMode == ChannelArchiveModes.Nothing)
				return new ValidationResult(ValidationStatus.OK, string.Empty);

			return new ApplyingMultiChannelsValidationResult(channelArchiveSettings.GetCountOfChannelsWithArchiveIsActive());
		}
	}
}
