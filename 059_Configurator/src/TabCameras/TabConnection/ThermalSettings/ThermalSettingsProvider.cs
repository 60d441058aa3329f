/*
 * Shows the thermal camera settings dialog for a channel and returns the measurement settings to
 * store. It first finds the temperature analyst's entry among the camera's built-in analyst
 * settings and passes it to the dialog's view model. On OK it copies back the black body settings
 * and the parsed maximum face temperature.
 */
using System.Globalization;
using Gardalor.CameraAnalytics;
using Gardalor.CameraAnalytics.Settings;
using GUISDK.GuiEngine;

namespace Configurator.TabCameras.TabConnection.ThermalSettings
{
    internal class ThermalSettingsProvider
    {
        private readonly CameraFeaturesSettings _cameraFeaturesSettings;
        private readonly IWindowPresenter _windowPresenter;

        public ThermalSettingsProvider(CameraFeaturesSettings cameraFeaturesSettings, IWindowPresenter windowPresenter)
        {
            _cameraFeaturesSettings = cameraFeaturesSettings;
            _windowPresenter = windowPresenter;
        }

        public ThermalMeasurementSettings GetThermalCameraSettings()
        {
            var cameraThermalMeasurementSettings = GetCameraThermalMeasurementSettingsFromConfig();
            var cameraThermalManagementSettingsVm = new ThermalCameraSettingsControlVm(cameraThermalMeasurementSettings, _cameraFeaturesSettings.SecChannel);
            var windowPresenterOptions = new WindowPresenterOptions(isMain: false);
            // True means the user confirmed the dialog with OK.
            var isOk = _windowPresenter.ShowOkCancel(cameraThermalManagementSettingsVm, windowPresenterOptions);

            if (!isOk)
            {
                // Cancel returns the settings unedited, although the view model's constructor may
                // already have given them default black body settings.
                return cameraThermalMeasurementSettings;
            }

            // Same comma-to-dot rule as the dialog; unparsable text stores 0.
            float.TryParse(cameraThermalManagementSettingsVm.CameraMaxFaceTemperatureDegreesCelsiusSetting.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var maxFaceTemperature);
            cameraThermalMeasurementSettings.BlackBodySettings = cameraThermalManagementSettingsVm.BlackBodySettings;
            cameraThermalMeasurementSettings.CameraMaxFaceTemperatureDegreesCelsiusSetting = maxFaceTemperature;
            return cameraThermalMeasurementSettings;
        }

        private ThermalMeasurementSettings GetCameraThermalMeasurementSettingsFromConfig()
        {
            var cameraAnalystSettings = _cameraFeaturesSettings.GetCameraSettings().CameraBuiltInAnalystsSettings;

            foreach (var analystSetting in cameraAnalystSettings)
            {
                // The first entry with the temperature analyst Id is used; all other entries are
                // skipped.
                if (analystSetting.Id != CameraAnalystsConstants.TemperatureReceivingAnalystGuid) continue;
                
                // An existing ThermalMeasurementSettings is returned as the same object, so the
                // writes in GetThermalCameraSettings change it in place. A plain analyst entry is
                // converted instead, keeping its Id, name and enabled flag, with 37.5 °C as the
                // maximum face temperature.
                return analystSetting is ThermalMeasurementSettings 
                    ? (ThermalMeasurementSettings) analystSetting 
                    : new ThermalMeasurementSettings
                    {
                        Id = analystSetting.Id,
                        LocalizableName = analystSetting.LocalizableName,
                        IsAnalystEnabled = analystSetting.IsAnalystEnabled,
                        CameraMaxFaceTemperatureDegreesCelsiusSetting = 37.5f
                    };
            }

            // With no temperature analyst entry, a default settings object is returned.
            return new ThermalMeasurementSettings();
        }
    }
}
