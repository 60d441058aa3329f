using System;
using System.Collections.Generic;
using System.Linq;
using Configurator.Common;
using Configurator.SettingsValidator;
using Configurator.SettingsValidator.MotionDetection;
using Configurator.TabCameras.CommonConfigLogic;
using GUISDK;
using GUISDK.Helpers;
using GUISDK.Validators;

namespace Configurator.TabCameras.TabMotionDetection
{
    /// <summary>
    /// The checks of the motion detection page: analysis frequency, how it is analysed, the detector
    /// itself and its start and end events. Each result is kept in its property.
    /// </summary>
    internal class MotionDetectionSettingsValidationVm : BaseViewModel
    {
        private readonly IChannelMotionDetectionSettings _channelMotionDetectionSettings;
        private readonly ICameraStreamsSettingsEditor _cameraStreamsSettingsEditor;
        private readonly BasicCameraSettingsVm _basicCameraSettingsVm;
        private readonly AnalyseTempValidator _detectFrequencyValidator;
        private readonly AnalyseTempIsActiveValidator _analyseTempIsActiveValidator;
        private readonly ApplyingChannelsCountValidator _motionDetectorValidator = new ApplyingChannelsCountValidator();
        private readonly ApplyingChannelsCountValidator _motionStartEndValidator = new ApplyingChannelsCountValidator();

        public MotionDetectionSettingsValidationVm(IChannelMotionDetectionSettings channelMotionDetectionSettings,
            ICameraStreamsSettingsEditor cameraStreamsSettingsEditor, BasicCameraSettingsVm basicCameraSettingsVm)
        {
            _channelMotionDetectionSettings = channelMotionDetectionSettings;
            _cameraStreamsSettingsEditor = cameraStreamsSettingsEditor;
            _basicCameraSettingsVm = basicCameraSettingsVm;
            _detectFrequencyValidator = new AnalyseTempValidator(channelMotionDetectionSettings, basicCameraSettingsVm.IsGroupSettings);
            _detectFrequencyValidator.ValidationStatusChanged += result => SetResult(() => DetectFrequencyValidationResult = result);
            _analyseTempIsActiveValidator = new AnalyseTempIsActiveValidator(basicCameraSettingsVm);
            _analyseTempIsActiveValidator.ValidationStatusChanged += result => SetResult(() => AnalyseTempValidationResult = result);
            _motionDetectorValidator.ValidationStatusChanged += result => SetResult(() => MotionDetectorValidationResult = result);
            _motionStartEndValidator.ValidationStatusChanged += result => SetResult(() => MotionStartEndValidationResult = result);
        }

        public event Action ValidationResultChanged;

        public ValidationResult DetectFrequencyValidationResult
        {
            get => NotifyPropertyGet(() => DetectFrequencyValidationResult);
            private set => NotifyPropertySet(() => DetectFrequencyValidationResult, value);
        }

        public ValidationResult AnalyseTempValidationResult
        {
            get => NotifyPropertyGet(() => AnalyseTempValidationResult);
            private set => NotifyPropertySet(() => AnalyseTempValidationResult, value);
        }

        public ValidationResult MotionDetectorValidationResult
        {
            get => NotifyPropertyGet(() => MotionDetectorValidationResult);
            private set => NotifyPropertySet(() => MotionDetectorValidationResult, value);
        }

        public ValidationResult MotionStartEndValidationResult
        {
            get => NotifyPropertyGet(() => MotionStartEndValidationResult);
            private set => NotifyPropertySet(() => MotionStartEndValidationResult, value);
        }

        /// <summary>The analysis frequency the page holds cannot be applied.</summary>
        public bool AreSettingsIncorrect => _detectFrequencyValidator.AreSettingsIncorrect;

        public List<ValidationResult> GetValidationResults()
        {
            return new[] { DetectFrequencyValidationResult, AnalyseTempValidationResult, MotionDetectorValidationResult, MotionStartEndValidationResult }
                .Where(result => result != null)
                .ToList();
        }

        public void UpdateDetectFrequencyValidationObject()
        {
            _detectFrequencyValidator.UpdateValidationObject();
        }

        public void UpdateAnalyseTempValidationObject()
        {
            _analyseTempIsActiveValidator.UpdateValidationObject(new AnalyseTempIsActiveValidationSettings(
                _channelMotionDetectionSettings, _cameraStreamsSettingsEditor,
                _channelMotionDetectionSettings.IsUsingOptimizedAnalyzeTempActive == true,
                _channelMotionDetectionSettings.IsUsingOnlyIFrameActive == true,
                _channelMotionDetectionSettings.IsAnalyzeTempActive == true));
        }

        public void UpdateMotionDetectorSettingsValidator()
        {
            _motionDetectorValidator.UpdateValidationObject(new EnabledFeatureSettings(_basicCameraSettingsVm.MotionDetectorIsActive,
                _basicCameraSettingsVm, new MotionDetectorIsActiveMultiChannelValidator(_channelMotionDetectionSettings)));
        }

        public void UpdateMotionStartEndSettingsValidator()
        {
            _motionStartEndValidator.UpdateValidationObject(new EnabledFeatureSettings(_channelMotionDetectionSettings.IsGeneratingMotionStartEndEventsActive,
                _basicCameraSettingsVm, new MotionStartEndIsActiveMultiChannelValidator(_channelMotionDetectionSettings)));
        }

        private void SetResult(Action assign)
        {
            assign();
            ValidationResultChanged?.Invoke();
        }
    }
}
