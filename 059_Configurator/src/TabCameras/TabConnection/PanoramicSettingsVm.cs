using System;
using System.Collections.Generic;
using System.Linq;
using GUISDK.Helpers;

namespace Configurator.TabCameras.TabConnection
{
    /// <summary>The panoramic (fisheye) view modes of the connection page, offered for models with them.</summary>
    internal class PanoramicSettingsVm : BaseViewModel
    {
        private readonly ICameraFeaturesSettings _cameraFeaturesSettings;

        public PanoramicSettingsVm(IDeviceInfoProvider deviceInfoProvider, ICameraFeaturesSettings cameraFeaturesSettings,
            BasicCameraSettingsVm basicCameraSettingsVm)
        {
            _cameraFeaturesSettings = cameraFeaturesSettings;
            PanoramicModes = deviceInfoProvider.GetPanoramicModes(basicCameraSettingsVm.DevTypeId)
                .Select(mode => new PanoramicModeItem(mode.ToString(), mode)).ToList();
        }

        public event Action TestableSettingsChanged;

        public List<PanoramicModeItem> PanoramicModes { get; }

        public PanoramicModeItem SelectedPanoramicMode
        {
            get => PanoramicModes.FirstOrDefault(item => item.PanoramicMode == _cameraFeaturesSettings.PanoramicMode);
            set
            {
                if (value == null)
                    return;

                _cameraFeaturesSettings.PanoramicMode = value.PanoramicMode;
                OnPropertyChanged(nameof(SelectedPanoramicMode));
                TestableSettingsChanged?.Invoke();
            }
        }
    }
}
