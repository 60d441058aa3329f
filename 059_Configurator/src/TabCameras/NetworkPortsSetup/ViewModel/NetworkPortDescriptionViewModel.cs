/*
 * Wraps one port description as an editable row that mirrors the description's key, name, comment
 * and value. Each edited value is written straight back into the description, and the row tracks
 * whether that value is in range and whether it has been checked. The check hands that same
 * description to the shared checker, so it always tests the value currently shown. The
 * availability flag drives the row's validation text. Resetting restores the default value and
 * rechecks it behind a wait dialog.
 */
using System.Threading.Tasks;
using Gardalor.GUI;
using Configurator.Common;
using Configurator.TabCameras.NetworkPortsSetup.Model;
using GUISDK.Helpers;
using ICommand = System.Windows.Input.ICommand;

namespace Configurator.TabCameras.NetworkPortsSetup.ViewModel
{
    internal class NetworkPortDescriptionViewModel : BaseViewModel
    {
        private const int MaxPort = 65535;
        private readonly NetworkPortDescription _networkPortDescription; 
        private readonly INetworkPortAvailabilityChecker _portChecker;

        private readonly int _defaultPortValue;

        public NetworkPortDescriptionViewModel(NetworkPortDescription networkPortDescription, INetworkPortAvailabilityChecker portChecker)
        {
            _networkPortDescription = networkPortDescription;
            _portChecker = portChecker;
            _defaultPortValue = networkPortDescription.PortDefaultValue;
            PortKey = networkPortDescription.PortKey;
            // Going through the setter also marks the port as non-default and unverified, so the
            // next line must come after it to restore the real default flag.
            PortValue = networkPortDescription.PortValue;
            IsUsingDefaultPort = !networkPortDescription.IsExternallyDefined;
            PortName = networkPortDescription.LocalizedPortName;
            Comment = networkPortDescription.LocalizedComment;

            ResetToDefaultSettingsCommand = new RelayCommand(ResetToDefaultPortValue);
        }

        public int PortKey { get; private set; }

        public string PortName { get; private set; }

        public string Comment { get; private set; }

        public ICommand ResetToDefaultSettingsCommand { get; private set; }
        public bool? IsPortAvailable {
            get { return NotifyPropertyGet(() => IsPortAvailable); }
            set
            {
                NotifyPropertySet(() => IsPortAvailable, value);
                // Three states: null means not checked yet, true clears the message, and false
                // shows the unavailable text.
                if (value == null)
                {
                    ValidationMessage = Localization.Strings.GUI.SetupNetworkPortsWindow.PortNotVerified;
                }
                else
                {
                    ValidationMessage = value.Value ? string.Empty : Localization.Strings.GUI.SetupNetworkPortsWindow.PortUnavailable;
                }
            }
        }

        public bool IsPortCorrect
        {
            get { return NotifyPropertyGet(() => IsPortCorrect); }
            set { NotifyPropertySet(() => IsPortCorrect, value); }
        }

        public string ValidationMessage
        {
            get { return NotifyPropertyGet(() => ValidationMessage); }
            set { NotifyPropertySet(() => ValidationMessage, value); }
        }

        public int? PortValue {
            get { return NotifyPropertyGet(() => PortValue); }
            set
            {
                // A null entry is stored as 0 in the description, which the range check below
                // marks as incorrect.
                _networkPortDescription.PortValue = value.GetValueOrDefault();
                NotifyPropertySet(() => PortValue, value);
                IsUsingDefaultPort = false;
                // Any edit discards an earlier check result until the port is checked again.
                IsPortAvailable = null;
                // The valid range is 1 to 65535; for example 0, 70000 or null (the lifted
                // comparison gives false) all make this false.
                IsPortCorrect = value > 0 && value <= MaxPort;
            }
        }
        public bool IsUsingDefaultPort {
            get { return NotifyPropertyGet(() => IsUsingDefaultPort); }
            set { NotifyPropertySet(() => IsUsingDefaultPort, value); }
        }

        public async Task CheckPortAvailabilityAsync()
        {
            bool isPortAvaible = await _portChecker.CheckNetworkPortAvailibilityAsync(_networkPortDescription);
            IsPortAvailable = isPortAvaible;
        }

        private async void ResetToDefaultPortValue(object o)
        {
            PortValue = _defaultPortValue;
            // Must follow the assignment above, whose setter has just cleared this flag.
            IsUsingDefaultPort = true;
            WaitDialogWithoutAction waitDialog = new WaitDialogWithoutAction();
            waitDialog.ShowAndRun(1, Localization.Strings.GUI.SetupNetworkPorts.CheckPortsAvailibility, true);
            // The setter call above reset availability to null, so this recheck fills it in before
            // the dialog closes.
            await CheckPortAvailabilityAsync();
            waitDialog.Close();
        }
    }
}
