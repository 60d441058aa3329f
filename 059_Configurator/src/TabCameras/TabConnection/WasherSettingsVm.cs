using System.Windows.Input;
using GUISDK.GuiEngine;
using Gardalor.GUI;
using GUISDK.Helpers;

namespace Configurator.TabCameras.TabConnection
{
    /// <summary>The washer of the connection page: offered for models with one, its settings edited in the washer dialog.</summary>
    internal class WasherSettingsVm : BaseViewModel
    {
        private readonly ICameraFeaturesSettings _cameraFeaturesSettings;
        private readonly IWindowPresenter _windowPresenter;

        public WasherSettingsVm(IDeviceInfoProvider deviceInfoProvider, ICameraFeaturesSettings cameraFeaturesSettings,
            IWindowPresenter windowPresenter, BasicCameraSettingsVm basicCameraSettingsVm)
        {
            _cameraFeaturesSettings = cameraFeaturesSettings;
            _windowPresenter = windowPresenter;
            IsWasherSupported = deviceInfoProvider.WasherIsSupported(basicCameraSettingsVm.DevTypeId);
            EditWasherParamsCommand = new RelayCommand(EditWasherParams);
        }

        public bool IsWasherSupported { get; }

        public ICommand EditWasherParamsCommand { get; }

        private void EditWasherParams(object parameter)
        {
            var washerParamsVm = new WasherParamsVm(Localization.Strings.Configurator.ChannelSettingsEditor.WasherSettings, _cameraFeaturesSettings.WasherParameters);
            _windowPresenter.ShowOkCancel(washerParamsVm, new WindowPresenterOptions(false, WindowBottomButtons.OkCancel));
        }
    }
}
