using System;
using System.Collections.Generic;
using System.Linq;
using Configurator.Common;
using Configurator.SettingsValidator;
using Configurator.SettingsValidator.Archive;
using Configurator.TabCameras.CommonConfigLogic;
using GUISDK.Helpers;
using GUISDK.Validators;

namespace Configurator.TabCameras.TabArchive
{
    /// <summary>
    /// The checks of the archive page, each kept by the validator that made it: archive mode and
    /// schedule, recording rate, sound recording, changing the archive's stream, thinning and
    /// whether the server may take archive settings.
    /// </summary>
    internal class ArchiveSettingsEditorValidationVm : BaseViewModel
    {
        private readonly IChannelArchiveSettings _channelArchiveSettings;
        private readonly BasicCameraSettingsVm _basicCameraSettingsVm;
        private readonly ArchiveModeValidator _archiveModeValidator;
        private readonly ApplyingChannelsCountValidator _manualScheduleValidator = new ApplyingChannelsCountValidator();
        private readonly ArchiveRecTempValidator _archiveRecTempValidator;
        private readonly ApplyingChannelsCountValidator _archiveRecTempIsActiveValidator = new ApplyingChannelsCountValidator();
        private readonly ApplyingChannelsCountValidator _soundRecValidator = new ApplyingChannelsCountValidator();
        private readonly ApplyingChannelsCountValidator _allowChangeArchiveStreamValidator = new ApplyingChannelsCountValidator();
        private readonly ThinningSettingsValidator _thinningValidator;
        private readonly ServerArchiveSettingsAvailabilityValidator _serverArchiveSettingsAvailabilityValidator;
        private readonly Dictionary<object, ValidationResult> _results = new Dictionary<object, ValidationResult>();

        public ArchiveSettingsEditorValidationVm(IChannelArchiveSettings channelArchiveSettings, BasicCameraSettingsVm basicCameraSettingsVm,
            IChannelServerProvider channelServerProvider)
        {
            _channelArchiveSettings = channelArchiveSettings;
            _basicCameraSettingsVm = basicCameraSettingsVm;
            _archiveModeValidator = new ArchiveModeValidator(channelArchiveSettings, basicCameraSettingsVm);
            _archiveRecTempValidator = new ArchiveRecTempValidator(channelArchiveSettings, basicCameraSettingsVm.IsGroupSettings);
            _thinningValidator = new ThinningSettingsValidator(channelArchiveSettings.ThinningSettings, basicCameraSettingsVm);
            _serverArchiveSettingsAvailabilityValidator = new ServerArchiveSettingsAvailabilityValidator(channelArchiveSettings, channelServerProvider);
            Listen(_archiveModeValidator);
            Listen(_manualScheduleValidator);
            Listen(_archiveRecTempValidator);
            Listen(_archiveRecTempIsActiveValidator);
            Listen(_soundRecValidator);
            Listen(_allowChangeArchiveStreamValidator);
            Listen(_thinningValidator);
            Listen(_serverArchiveSettingsAvailabilityValidator);
        }

        public event Action ValidationResultChanged;

        public List<ValidationResult> GetValidationResults()
        {
            return _results.Values.ToList();
        }

        public void UpdateValidators(bool scheduleWasApplied)
        {
            UpdateArchiveModeValidator(scheduleWasApplied);
            UpdateArchiveRecordingTempIsActiveValidator();
            UpdateArchiveRecTempValidator();
            UpdateArchiveSoundRecSettingsValidator();
            UpdateAllowChangeArchiveStreamValidator();
            UpdateThinningValidator();
            UpdateServerArchiveSettingsAvailabilityValidator();
        }

        /// <summary>A schedule set on several channels at once also counts the channels it went to.</summary>
        public void UpdateArchiveModeValidator(bool scheduleWasApplied)
        {
            _archiveModeValidator.UpdateValidationObject();
            if (scheduleWasApplied)
            {
                _manualScheduleValidator.UpdateValidationObject(new EnabledFeatureSettings(true, _basicCameraSettingsVm,
                    new ManualScheduleMultiChannelValidator(_channelArchiveSettings)));
            }
        }

        public void UpdateArchiveRecordingTempIsActiveValidator()
        {
            _archiveRecTempIsActiveValidator.UpdateValidationObject(new EnabledFeatureSettings(_channelArchiveSettings.IsArcRecTempActive,
                _basicCameraSettingsVm, new ArchiveRecTempIsActiveTypeMultiChannelValidator(_channelArchiveSettings)));
        }

        public void UpdateArchiveRecTempValidator()
        {
            _archiveRecTempValidator.UpdateValidationObject();
        }

        public void UpdateArchiveSoundRecSettingsValidator()
        {
            _soundRecValidator.UpdateValidationObject(new EnabledFeatureSettings(_channelArchiveSettings.IsSoundRecActive,
                _basicCameraSettingsVm, new ArchiveSoundRecIsActiveMultiChannelValidator(_channelArchiveSettings)));
        }

        public void UpdateAllowChangeArchiveStreamValidator()
        {
            _allowChangeArchiveStreamValidator.UpdateValidationObject(new EnabledFeatureSettings(_channelArchiveSettings.IsAllowingChangeArchiveStreamActive,
                _basicCameraSettingsVm, new AllowChangeArchiveStreamMultiChannelValidator(_channelArchiveSettings)));
        }

        public void UpdateThinningValidator()
        {
            _thinningValidator.UpdateValidationObject();
        }

        public void UpdateServerArchiveSettingsAvailabilityValidator()
        {
            _serverArchiveSettingsAvailabilityValidator.UpdateValidationObject();
        }

        private void Listen(Validator validator)
        {
            validator.ValidationStatusChanged += result =>
            {
                _results[validator] = result;
                ValidationResultChanged?.Invoke();
            };
        }

        private void Listen<T>(ObjectValidator<T> validator)
        {
            validator.ValidationStatusChanged += result =>
            {
                _results[validator] = result;
                ValidationResultChanged?.Invoke();
            };
        }
    }
}
