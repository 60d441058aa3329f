/*
 * Drives the port setup dialog for a channel's connection settings. It builds a row view model for
 * each given port description, all sharing one availability checker, and lets the user check every
 * row on demand. Confirming the dialog rechecks every port behind a wait dialog and asks the user
 * whether to continue when any port proved unavailable. Only after that does it write the ports
 * into the settings, keyed by port key. OK is enabled only while every row holds a port number in
 * range.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Gardalor.GUI;
using Gardalor.RealTimeFrameProviding;
using Configurator.Common;
using Configurator.TabCameras.NetworkPortsSetup.Model;
using GUISDK;
using GUISDK.GuiEngine;
using Localization;

namespace Configurator.TabCameras.NetworkPortsSetup.ViewModel
{
    [GUISDK.GuiEngine.View(typeof(View.NetworkPortsSetupView))]
    internal class NetworkPortsSetupViewModel : ViewModelWithOkCancelOptions
    {
        private readonly IChannelConnectionSettings _channelConnectionSettings;
        private readonly IUserInteractiveService _userInteractiveService;

        public NetworkPortsSetupViewModel(
                IChannelConnectionSettings channelConnectionSettings, 
                INetworkPortAvailabilityChecker networkPortAvailabilityChecker, 
                IEnumerable<NetworkPortDescription> portDescriptions,
                IUserInteractiveService userInteractiveService)
            : base(Strings.GUI.SetupNetworkPortsWindow.Title, Strings.GUI.SetupCameraPropertiesWindow.Error_CameraNameIsIncorrect)
        {
            _channelConnectionSettings = channelConnectionSettings;
            _userInteractiveService = userInteractiveService;
            PortsDescriptionsCollection = new ObservableCollection<NetworkPortDescriptionViewModel>();
            foreach (NetworkPortDescription description in portDescriptions)
            {
                NetworkPortDescriptionViewModel portDescriptionViewModel = new NetworkPortDescriptionViewModel(description, networkPortAvailabilityChecker);
                PortsDescriptionsCollection.Add(portDescriptionViewModel);
            }

            // The handler is async void, so the command returns to its caller before the check
            // finishes.
            CheckAvailabilityPorts = new RelayCommand(CheckAvailabilityPortsAsync);
        }

        public ObservableCollection<NetworkPortDescriptionViewModel> PortsDescriptionsCollection { get; private set; }

        public ICommand CheckAvailabilityPorts { get; private set; }

        protected override async Task<bool> TryProcessOkAsync()
        {
            WaitDialogWithoutAction waitDialog = CreateAndShowCheckingPortsWaitDialog();
            await CheckPortsCollectionAvailabilityAsync();
            waitDialog.Close();

            // Rows still null do not count here; only an explicit false result triggers the
            // question, and a refusal keeps the dialog open with nothing saved.
            if (PortsDescriptionsCollection.Any(x => x.IsPortAvailable != null && !x.IsPortAvailable.Value) &&
                !_userInteractiveService.CanSaveWithSomeUnavaliablePortsForCamera())
            {
                return false;
            }

            // Replaces the whole external port map, including rows left at their default value.
            _channelConnectionSettings.ExternalNetworkPorts = GetUserDefinedPorts();
            return true;
        }

        protected override bool CanProcessOk(object o)
        {
            // With no rows, All returns true and OK stays enabled.
            return PortsDescriptionsCollection.All(portDescroption => portDescroption.IsPortCorrect);
        }

        private async void CheckAvailabilityPortsAsync(object o)
        {
            WaitDialogWithoutAction waitDialog = CreateAndShowCheckingPortsWaitDialog();
            await CheckPortsCollectionAvailabilityAsync();
            waitDialog.Close();
        }

        public async Task CheckPortsCollectionAvailabilityAsync()
        {
            // Rows are checked one after another, so waits add up; for example, three slow remote
            // ports take about three times as long as one.
            foreach (NetworkPortDescriptionViewModel portDescriptionViewModel in PortsDescriptionsCollection)
            {
                await portDescriptionViewModel.CheckPortAvailabilityAsync();
            }
        }

        private Dictionary<int, ExternalNetworkPortInfo> GetUserDefinedPorts()
        {
            // ToDictionary throws ArgumentException if two rows share a PortKey; a null value is
            // saved as 0, and the flag is true for each row whose value was edited rather than
            // reset.
            return
                PortsDescriptionsCollection.ToDictionary(
                    portDescriptionViewModel => portDescriptionViewModel.PortKey,
                    portDescriptionViewModel =>
                            new ExternalNetworkPortInfo(
                                    portDescriptionViewModel.PortValue.GetValueOrDefault(),
                                    !portDescriptionViewModel.IsUsingDefaultPort));
        }

        private WaitDialogWithoutAction CreateAndShowCheckingPortsWaitDialog()
        {
            WaitDialogWithoutAction waitDialog = new WaitDialogWithoutAction();
            // The dialog is shown before it is returned; each caller closes it once its awaited
            // check completes.
            waitDialog.ShowAndRun(1, Strings.GUI.SetupNetworkPorts.CheckPortsAvailibility, true);
            return waitDialog;
        }
    }
}
