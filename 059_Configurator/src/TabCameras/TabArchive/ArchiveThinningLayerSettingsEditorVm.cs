using System;
using Gardalor.Config;
using Configurator.SettingsValidator;
using GUISDK;
using GUISDK.Helpers;
using GUISDK.Validators;

namespace Configurator.TabCameras.TabArchive
{
    /// <summary>
    /// One thinning layer on the archive page: whether it is on, after how many days and how many
    /// frames a second it keeps. Depth and rate are checked only while the layer is on.
    /// </summary>
    internal class ArchiveThinningLayerSettingsEditorVm : BaseViewModel
    {
        private readonly IArchiveLayerThinningSettings _layerSettings;
        private readonly PositiveDoubleValidator _maxDeepnessValidator = new PositiveDoubleValidator();
        private readonly PositiveDoubleValidator _fpsValidator = new PositiveDoubleValidator();

        public ArchiveThinningLayerSettingsEditorVm(IArchiveLayerThinningSettings layerSettings, int layerNumber)
        {
            _layerSettings = layerSettings;
            LayerNumber = layerNumber;
            _maxDeepnessValidator.ValidationStatusChanged += result => MaxDeepnessValidationResult = result;
            _fpsValidator.ValidationStatusChanged += result => FpsValidationResult = result;
            Validate();
        }

        public event Action SettingsChanged;

        public event Action EnabledChanged;

        public int LayerNumber { get; }

        public bool? LayerEnabled
        {
            get => _layerSettings.LayerEnabled;
            set
            {
                _layerSettings.LayerEnabled = value;
                OnPropertyChanged(nameof(LayerEnabled));
                Validate();
                EnabledChanged?.Invoke();
                SettingsChanged?.Invoke();
            }
        }

        public double? MaxDeepnessInDays
        {
            get => _layerSettings.NullableMaxDeepnessInDays;
            set
            {
                _layerSettings.NullableMaxDeepnessInDays = value;
                OnPropertyChanged(nameof(MaxDeepnessInDays));
                Validate();
                SettingsChanged?.Invoke();
            }
        }

        public double? RequiredFps
        {
            get => _layerSettings.NullableRequiredFps;
            set
            {
                _layerSettings.NullableRequiredFps = value;
                OnPropertyChanged(nameof(RequiredFps));
                Validate();
                SettingsChanged?.Invoke();
            }
        }

        public ValidationResult MaxDeepnessValidationResult
        {
            get => NotifyPropertyGet(() => MaxDeepnessValidationResult);
            private set => NotifyPropertySet(() => MaxDeepnessValidationResult, value);
        }

        public ValidationResult FpsValidationResult
        {
            get => NotifyPropertyGet(() => FpsValidationResult);
            private set => NotifyPropertySet(() => FpsValidationResult, value);
        }

        private void Validate()
        {
            if (LayerEnabled != true)
            {
                MaxDeepnessValidationResult = new ValidationResult(ValidationStatus.Valid, string.Empty);
                FpsValidationResult = new ValidationResult(ValidationStatus.Valid, string.Empty);
                return;
            }

            _maxDeepnessValidator.ResetValidationResult();
            _maxDeepnessValidator.UpdateValidationObject(MaxDeepnessInDays);
            _fpsValidator.ResetValidationResult();
            _fpsValidator.UpdateValidationObject(RequiredFps);
        }
    }
}
