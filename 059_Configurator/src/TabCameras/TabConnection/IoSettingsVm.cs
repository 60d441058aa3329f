using System;
using Gardalor.RealTimeFrameProviding;
using GUISDK.GuiEngine;
using GUISDK.Helpers;

namespace Configurator.TabCameras.TabConnection
{
    /// <summary>The camera's inputs and outputs on the connection page: offered for models with them.</summary>
    internal class IoSettingsVm : BaseViewModel
    {
        private readonly ICameraFeaturesSettings _cameraFeaturesSettings;

        public IoSettingsVm(IDeviceInfoProvider deviceInfoProvider, ICameraFeaturesSettings cameraFeaturesSettings,
            IRtChannelsProvider rtChannelsProvider, IWindowPresenter windowPresenter, IChannelConnectionSettings channelConnectionSettings,
            BasicCameraSettingsVm basicCameraSettingsVm)
        {
            _cameraFeaturesSettings = cameraFeaturesSettings;
            IsIoSupported = deviceInfoProvider.IoIsSupported(basicCameraSettingsVm.DevTypeId);
        }

        public event Action TestableSettingsChanged;

        public bool IsIoSupported { get; }

        public bool? IsIoProcessingActive
        {
            get => _cameraFeaturesSettings.IsIoProcessingActive;
            set
            {
                _cameraFeaturesSettings.IsIoProcessingActive = value;
                OnPropertyChanged(nameof(IsIoProcessingActive));
                TestableSettingsChanged?.Invoke();
            }
        }
    }
}
