/*
 * Holds a digits-only input filter for the address-and-port control, followed by the view model
 * that edits a server's internal and external address and its plain and SSL ports. The constructor
 * loads the values from the server's ServerNetworkInfo and keeps that object as the baseline. Each
 * property setter feeds its own validator. The validator's status event sets a matching
 * *Validation property, which in turn recomputes HasAnyErrors. Setting IsEditMode starts a
 * background lookup of network adapter addresses that fills a pick list, and picking an entry sets
 * Address. Apply builds a new ServerNetworkInfo and, unless it equals the baseline, passes a save
 * action to ServersOperationHelper; Cancel restores the baseline values.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.GUI.Authentication;
using Configurator.Common;
using Configurator.SettingsValidator;
using Configurator.TabServers.ListServers;
using GUISDK;
using GUISDK.GuiEngine;
using GUISDK.Helpers;
using GUISDK.Validators;
using Localization;

namespace Configurator.TabServers.OneServerInfo {
    using ValidationResult = GUISDK.Validators.ValidationResult;

    public partial class ServerAddressAndPortEditor : UserControl {
        #region Constructors
        public ServerAddressAndPortEditor() {
            InitializeComponent();
        }
        #endregion Constructors

        #region EventHandlers
        /// <summary>
        /// Marks typed text as handled whenever it contains any non-digit, so that text is not
        /// inserted; "5" passes, while "-" or "," is blocked.
        /// </summary>
        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e) {
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }
        #endregion EventHandlers
    }

    internal class ServerAddressAndPortEditorVm: BaseViewModel {
        #region Constructors
        public ServerAddressAndPortEditorVm(ServerItemVm serverItemVm, IAdvancedConfigProvider advancedConfigProvider, CommonConfig commonConfig, 
                                              IWaitDialog waitDialog, IUserInteractiveService userInteractiveService, 
                                              ConfiguratorServerInfo configuratorServerInfo, IConfiguratorSwitch configuratorSwitch, 
                                              IServerHardwareInfoProvider serverHardwareInfoProvider, ServerInfo serverInfo) {
            _advancedConfigProvider = advancedConfigProvider;
            _commonConfig = commonConfig;
            _waitDialog = waitDialog;
            _userInteractiveService = userInteractiveService;
            _configuratorServerInfo = configuratorServerInfo;
            _configuratorSwitch = configuratorSwitch;
            _serverHardwareInfoProvider = serverHardwareInfoProvider;
            _server = serverItemVm.SecServer;
            // The validators are created before the properties are assigned below, so each initial
            // value reaches its validator through the setter.
            _portValidator = new PortValidator();
            _sslPortValidator = new PortValidator();
            _addressValidator = new UrlValidator();
            _externalAddressValidator = new UrlValidator();
            _externalPortValidator = new PortValidator();
            _externalSslPortValidator = new PortValidator();
            // When the server has no network info the fields keep their defaults and
            // _originalServerNetworkInfo stays null; Apply then always saves and Cancel only leaves edit mode.
            if (_server?.ServerNetworkInfo != null) {
                // Kept as the baseline that ApplyExecute compares against and CancelEditingExecute
                // restores from.
                _originalServerNetworkInfo = _server.ServerNetworkInfo;
                Address = _originalServerNetworkInfo.Ip;
                Port = _originalServerNetworkInfo.Port;
                SslPort = _originalServerNetworkInfo.SslPort;
                // UseExternalAddress is set while ExternalAddress is still unset, so its setter
                // may copy the internal ports. The assignments that follow then overwrite those
                // copies with the loaded external ports.
                UseExternalAddress = _originalServerNetworkInfo.UseExternalAddress;
                ExternalAddress = _originalServerNetworkInfo.ExternalIp;
                ExternalPort = _originalServerNetworkInfo.ExternalPort;
                ExternalSslPort = _originalServerNetworkInfo.ExternalSslPort;
            }

            // Subscription comes after the initial values were pushed to the validators, so any
            // status reported during those pushes does not reach the *Validation properties.
            SubscribeValidators();
            NetworkAdapterAddresses = new ObservableCollection<NetworkAdapterItem>();
            // Stays true when no ServerInfo is given.
            CanChangeServerPort = true;

            if (serverInfo == null) {
                return;
            }

            bool isServerFree = serverInfo.BrirarelEdition == BrirarelEditions.ServerFree;
            bool isServerBase = serverInfo.BrirarelEdition == BrirarelEditions.ServerBase;
            // Port changes are blocked for the ServerFree and ServerBase editions and allowed for
            // every other edition value.
            CanChangeServerPort = !isServerFree && !isServerBase;
        }
        #endregion Constructors

        #region Properties
        #region Public properties
        public string Address {
            get { return NotifyPropertyGet(() => Address); }
            set {
                NotifyPropertySet(() => Address, value);
                // The validator's verdict comes back through ValidationStatusChanged, then
                // AddressValidation, then UpdateHasAnyErrors. The same path is used by the other
                // five fields.
                _addressValidator?.UpdateValidationObject(value);
            }
        }

        public string ExternalAddress {
            get { return NotifyPropertyGet(() => ExternalAddress); }
            set {
                NotifyPropertySet(() => ExternalAddress, value);
                _externalAddressValidator?.UpdateValidationObject(value);
            }
        }

        public int Port {
            get { return NotifyPropertyGet(() => Port); }
            set {
                NotifyPropertySet(() => Port, value);
                _portValidator?.UpdateValidationObject(value);
            }
        }

        public int ExternalPort {
            get { return NotifyPropertyGet(() => ExternalPort); }
            set {
                NotifyPropertySet(() => ExternalPort, value);
                _externalPortValidator?.UpdateValidationObject(value);
            }
        }

        public int SslPort {
            get { return NotifyPropertyGet(() => SslPort); }
            set {
                NotifyPropertySet(() => SslPort, value);
                _sslPortValidator?.UpdateValidationObject(value);
            }
        }

        public int ExternalSslPort {
            get { return NotifyPropertyGet(() => ExternalSslPort); }
            set {
                NotifyPropertySet(() => ExternalSslPort, value);
                _externalSslPortValidator?.UpdateValidationObject(value);
            }
        }

        public bool IsEditMode {
            get { return NotifyPropertyGet(() => IsEditMode); }
            set {
                NotifyPropertySet(() => IsEditMode, value);
                // Each set, whether true or false, starts the adapter lookup without awaiting it.
                // When the lookup finishes, UpdateAdapterAvailablility reads the current
                // IsEditMode.
                FillNetworkAdaptersAddressesAsync();
            }
        }

        public ObservableCollection<NetworkAdapterItem> NetworkAdapterAddresses {
            get { return NotifyPropertyGet(() => NetworkAdapterAddresses); }
            set { NotifyPropertySet(() => NetworkAdapterAddresses, value); }
        }

        public bool ShowAdapterAddresses {
            get { return NotifyPropertyGet(() => ShowAdapterAddresses); }
            set { NotifyPropertySet(() => ShowAdapterAddresses, value); }
        }

        /// <summary>
        /// Set only by UpdateAdapterAvailablility.
        /// </summary>
        public bool AdaptersIsAvailable {
            get { return NotifyPropertyGet(() => AdaptersIsAvailable); }
            private set { NotifyPropertySet(() => AdaptersIsAvailable, value); }
        }

        public ValidationResult AddressValidation {
            get { return NotifyPropertyGet(() => AddressValidation); }
            set {
                NotifyPropertySet(() => AddressValidation, value);
                UpdateHasAnyErrors();
            }
        }

        public ValidationResult ExternalAddressValidation {
            get { return NotifyPropertyGet(() => ExternalAddressValidation); }
            set {
                NotifyPropertySet(() => ExternalAddressValidation, value);
                UpdateHasAnyErrors();
            }
        }

        public ValidationResult PortValidation {
            get { return NotifyPropertyGet(() => PortValidation); }
            set {
                NotifyPropertySet(() => PortValidation, value);
                UpdateHasAnyErrors();
            }
        }

        public ValidationResult ExternalPortValidation {
            get { return NotifyPropertyGet(() => ExternalPortValidation); }
            set {
                NotifyPropertySet(() => ExternalPortValidation, value);
                UpdateHasAnyErrors();
            }
        }

        public ValidationResult SslPortValidation {
            get { return NotifyPropertyGet(() => SslPortValidation); }
            set {
                NotifyPropertySet(() => SslPortValidation, value);
                UpdateHasAnyErrors();
            }
        }

        public ValidationResult ExternalSslPortValidation {
            get { return NotifyPropertyGet(() => ExternalSslPortValidation); }
            set {
                NotifyPropertySet(() => ExternalSslPortValidation, value);
                UpdateHasAnyErrors();
            }
        }

        public bool UseExternalAddress {
            get { return NotifyPropertyGet(() => UseExternalAddress); }
            set {
                NotifyPropertySet(() => UseExternalAddress, value);
                // When the external address is switched on while still empty, the external ports
                // start as copies of the internal ones; Port 8080 gives ExternalPort 8080.
                if (value && string.IsNullOrEmpty(ExternalAddress)) {
                    ExternalPort = Port;
                    ExternalSslPort = SslPort;
                }
            }
        }

        /// <summary>
        /// Recomputed by UpdateHasAnyErrors whenever any of the six validation results changes.
        /// </summary>
        public bool HasAnyErrors {
            get { return NotifyPropertyGet(() => HasAnyErrors); }
            set { NotifyPropertySet(() => HasAnyErrors, value); }
        }

        public bool CanChangeServerPort {
            get { return NotifyPropertyGet(() => CanChangeServerPort); }
            private set { NotifyPropertySet(() => CanChangeServerPort, value); }
        }
        #endregion Public properties

        #region Commands
        /// <summary>
        /// Each read of a command property returns a new RelayCommand instance.
        /// </summary>
        public RelayCommand EditCommand => new RelayCommand(EditExecute);

        public RelayCommand ApplyCommand => new RelayCommand(ApplyExecute);

        public RelayCommand CancelEditingCommand => new RelayCommand(CancelEditingExecute);
        #endregion Commands
        #endregion Properties

        #region Methods
        #region Non-public methods
        /// <summary>
        /// Returns before any lookup when Address is null, so the adapter list and its availability
        /// stay unchanged. A failed lookup is logged and treated as null, which
        /// FillNetworkAdaptersAddresses ignores.
        /// </summary>
        private async void FillNetworkAdaptersAddressesAsync() {
            if (Address == null) {
                return;
            }

            List<NetworkAdapterInfo> addressesOfNetworkAdapters;
            try {
                addressesOfNetworkAdapters = await GetNetworkAdaptersAsync();
            } catch (Exception exc) {
                Log.LogException(exc, Strings.ConfigStorage.Errors.ErrorWhileReceivingNetoworkAdapters);
                addressesOfNetworkAdapters = null;
            }
            List<string> sortedAddressesOfNetworkAdapters = NetworkAdapterAddressProcessor.GetSortedAddresses(addressesOfNetworkAdapters);
            FillNetworkAdaptersAddresses(sortedAddressesOfNetworkAdapters);
            UpdateAdapterAvailablility();
        }

        private void FillNetworkAdaptersAddresses(IReadOnlyCollection<string> addressesOfNetworkAdapters) {
            if (addressesOfNetworkAdapters == null || addressesOfNetworkAdapters.Count == 0) {
                return;
            }

            if (NetworkAdapterAddresses.Count != 0) {
                foreach (string newAdapter in addressesOfNetworkAdapters) {
                    foreach (NetworkAdapterItem oldAdapter in NetworkAdapterAddresses) {
                        if (newAdapter != oldAdapter.Address) {
                            continue;
                        }

                        // This exits the whole method, not just the inner loop.
                        return;
                    }
                }
            }

            // The header is built with the localized caption as its address.
            NetworkAdapterItem header = GetNetworkAdapterItem(true);
            NetworkAdapterAddresses.Add(header);

            // Если адреса изменились, то пользователь сам решит, какой выбирать
            foreach (string address in addressesOfNetworkAdapters) {
                NetworkAdapterItem networkAdapterItem = GetNetworkAdapterItem(false, address);
                NetworkAdapterAddresses.Add(networkAdapterItem);
            }
        }

        #region Commands
        private void EditExecute(object o) {
            IsEditMode = true;
        }

        private async void ApplyExecute(object o) {
            _newServerNetworkInfo = new ServerNetworkInfo {
                    Ip = Address,
                    ExternalIp = ExternalAddress,
                    Port = Port,
                    ExternalPort = ExternalPort,
                    SslPort = SslPort,
                    ExternalSslPort = ExternalSslPort,
                    UseExternalAddress = UseExternalAddress
            };

            // An unchanged edit just leaves edit mode, using whatever ServerNetworkInfo.Equals
            // compares. With no baseline, every Apply saves.
            if (_originalServerNetworkInfo != null && _originalServerNetworkInfo.Equals(_newServerNetworkInfo)) {
                IsEditMode = false;
                return;
            }

            // SaveServerIpAndPorts reads _newServerNetworkInfo, so the field must be assigned
            // before this call.
            await SaveServerIpAndPortsAndRestart();
            IsEditMode = false;
        }

        private void CancelEditingExecute(object o) {
            if (_originalServerNetworkInfo == null) {
                IsEditMode = false;
                return;
            }

            // The internal values are restored first and UseExternalAddress last, after
            // ExternalAddress, so its setter copies the ports only if the restored external
            // address is empty.
            Address = _originalServerNetworkInfo.Ip;
            Port = _originalServerNetworkInfo.Port;
            SslPort = _originalServerNetworkInfo.SslPort;

            ExternalAddress = _originalServerNetworkInfo.ExternalIp;
            ExternalPort = _originalServerNetworkInfo.ExternalPort;
            ExternalSslPort = _originalServerNetworkInfo.ExternalSslPort;
            UseExternalAddress = _originalServerNetworkInfo.UseExternalAddress;

            IsEditMode = false;
        }
        #endregion Commands

        private async Task SaveServerIpAndPortsAndRestart() {
            // SaveServerIpAndPorts is passed as the action, together with the server id and the
            // services the helper uses.
            await ServersOperationHelper.DoActionAndRestartConfiguratorAfterSuccessAsync(SaveServerIpAndPorts, _server.Id, _userInteractiveService, _waitDialog, _configuratorServerInfo, _configuratorSwitch);
            IsEditMode = false;
        }

        /// <summary>
        /// Runs as the helper's action and saves the info that ApplyExecute built.
        /// </summary>
        private void SaveServerIpAndPorts() {
            _waitDialog.PrepareForLongOperations(4, string.Empty);
            _advancedConfigProvider.SaveServerNetworkInfo(_server.Id, _newServerNetworkInfo, _commonConfig, _waitDialog);
        }

        /// <summary>
        /// Every item, the header included, gets its own command bound to SetSelectedServer.
        /// </summary>
        private NetworkAdapterItem GetNetworkAdapterItem(bool isHeader, string address = null) {
            if (isHeader) {
                address = Strings.Configurator.ConfigStorage.IpAddressesAdapters;
            }

            RelayCommand addressCommand = new RelayCommand(SetSelectedServer);
            return new NetworkAdapterItem(address, isHeader, addressCommand);
        }

        /// <summary>
        /// The command parameter must be a NetworkAdapterItem; anything else is ignored. Otherwise
        /// it closes the list and sets Address, which also runs the address validator.
        /// </summary>
        private void SetSelectedServer(object o) {
            NetworkAdapterItem networkAdapterItem = o as NetworkAdapterItem;
            if (networkAdapterItem == null) {
                return;
            }

            ShowAdapterAddresses = false;
            Address = networkAdapterItem.Address;
        }

        /// <summary>
        /// True only in edit mode with a non-empty list, and false outside edit mode. In edit mode
        /// with an empty list, the value is left as it was.
        /// </summary>
        private void UpdateAdapterAvailablility() {
            if (IsEditMode && NetworkAdapterAddresses.Count > 0) {
                AdaptersIsAvailable = true;
                return;
            }

            if (!IsEditMode) {
                AdaptersIsAvailable = false;
            }
        }

        /// <summary>
        /// Each validator is wired to its own handler, which only stores the result in the matching
        /// *Validation property.
        /// </summary>
        private void SubscribeValidators() {
            _portValidator.ValidationStatusChanged += OnPortValidationStatusChanged;
            _sslPortValidator.ValidationStatusChanged += OnSslPortValidationStatusChanged;
            _addressValidator.ValidationStatusChanged += OnAddressValidationStatusChanged;
            _externalAddressValidator.ValidationStatusChanged += OnExternalAddressValidationStatusChanged;
            _externalPortValidator.ValidationStatusChanged += OnExternalPortValidationStatusChanged;
            _externalSslPortValidator.ValidationStatusChanged += OnExternalSslPortValidationStatusChanged;
        }

        private void OnAddressValidationStatusChanged(ValidationResult validationResult) {
            AddressValidation = validationResult;
        }

        private void OnExternalAddressValidationStatusChanged(ValidationResult validationResult) {
            ExternalAddressValidation = validationResult;
        }

        private void OnPortValidationStatusChanged(ValidationResult validationResult) {
            PortValidation = validationResult;
        }

        private void OnExternalPortValidationStatusChanged(ValidationResult validationResult) {
            ExternalPortValidation = validationResult;
        }

        private void OnSslPortValidationStatusChanged(ValidationResult validationResult) {
            SslPortValidation = validationResult;
        }

        private void OnExternalSslPortValidationStatusChanged(ValidationResult validationResult) {
            ExternalSslPortValidation = validationResult;
        }

        /// <summary>
        /// True if any of the six results has Error status. A result that was never reported is
        /// null and counts as no error.
        /// </summary>
        private void UpdateHasAnyErrors() {

            HasAnyErrors = AddressValidation?.Status == ValidationStatus.Error
                           || PortValidation?.Status == ValidationStatus.Error
                           || SslPortValidation?.Status == ValidationStatus.Error
                           || ExternalAddressValidation?.Status == ValidationStatus.Error
                           || ExternalPortValidation?.Status == ValidationStatus.Error
                           || ExternalSslPortValidation?.Status == ValidationStatus.Error;
        }

        /// <summary>
        /// LongRunning asks for a dedicated thread for the hardware query. Exceptions thrown inside
        /// the task surface at the await in FillNetworkAdaptersAddressesAsync. This catch covers
        /// only a failure to start the task, and in that case a completed null result is returned.
        /// </summary>
        private Task<List<NetworkAdapterInfo>> GetNetworkAdaptersAsync() {
            try {
                return Task<List<NetworkAdapterInfo>>.Factory.StartNew(() => _serverHardwareInfoProvider.GetNetworkAdapterList(),
                                                                       TaskCreationOptions.LongRunning);
            } catch (Exception exc) {
                Log.LogException(exc, Strings.ConfigStorage.Errors.ErrorWhileReceivingNetoworkAdapters);
            }

            return Task.FromResult<List<NetworkAdapterInfo>>(null);
        }
        #endregion Non-public methods
        #endregion Methods

        #region Fields
        private readonly IAdvancedConfigProvider _advancedConfigProvider;
        private readonly IServerHardwareInfoProvider _serverHardwareInfoProvider;
        private readonly CommonConfig _commonConfig;
        private readonly IWaitDialog _waitDialog;
        private readonly IUserInteractiveService _userInteractiveService;
        private readonly ConfiguratorServerInfo _configuratorServerInfo;
        private readonly IConfiguratorSwitch _configuratorSwitch;
        private readonly SecServer _server;
        /// <summary>
        /// Null when the server had no network info.
        /// </summary>
        private readonly ServerNetworkInfo _originalServerNetworkInfo;
        /// <summary>
        /// Written by ApplyExecute and read by SaveServerIpAndPorts.
        /// </summary>
        private ServerNetworkInfo _newServerNetworkInfo;
        private readonly PortValidator _portValidator;
        private readonly PortValidator _sslPortValidator;
        private readonly UrlValidator _addressValidator;
        private readonly PortValidator _externalPortValidator;
        private readonly PortValidator _externalSslPortValidator;
        private readonly UrlValidator _externalAddressValidator;
        #endregion Fields
    }
}
