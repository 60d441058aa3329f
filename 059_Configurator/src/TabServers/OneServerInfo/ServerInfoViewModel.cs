/*
 * Backs the settings panel for one server in the servers tab, and keeps the panel's bindable
 * properties in step with the server's SecServer record and the shared CommonConfig. The
 * constructor reads the current record into the properties, then builds the commands. Property
 * setters write user changes back to the record, refresh the status text and raise
 * ServerBindingsChanged. Two validators report their results through events into the two
 * ValidationResult properties. The commands run the fix-address, configure, self-diagnostics,
 * e-mail and replication-schedule actions, and most of them show the wait dialog around slow
 * server calls.
 */
namespace Configurator.TabServers.OneServerInfo
{
    using System;
    using System.Threading.Tasks;
    using System.Windows.Input;

    using Gardalor.Config;
    using Gardalor.GUI;
    using Gardalor.GUI.SelfDiagnostics.Configurator;
    using Gardalor.Network;
    using Gardalor.SelfDiagnostics.Handler;

    using Common;

    using Configurator.Common;
    using Configurator.SettingsValidator.TabServers;
    using Configurator.TabServers.ListServers;

    using GUISDK;
    using GUISDK.GuiEngine;
    using GUISDK.Helpers;
    using GUISDK.Validators;

    using Localization;

    internal class ServerInfoViewModel : BaseViewModel, IDisposable
    {
        /// <summary>
        /// Created in the constructor from the incoming ServerInfo, and needed before
        /// ServerStorageStatus is first set, because that setter feeds it.
        /// </summary>
        private readonly StorageStatusValidator _storageStatusValidator;
        private readonly ServerStatusValidator _serverStatusValidator = new ServerStatusValidator();

        /// <summary>
        /// While true, the IsReplicationServer setter skips the GetCanBe checks. The constructor
        /// raises it around its own assignments so that restored or forced values always apply.
        /// </summary>
        private readonly bool _applyChangeReplcationServerState;
        private readonly IAdvancedConfigProvider _configProvider;
        private readonly ExternalSystemStorage _externalSystemStorage;
        private readonly ConfiguratorServerInfo _configuratorServerInfo;
        private readonly DisabledFeaturesInfo _disabledFeaturesInfo;
        private readonly IWaitDialog _waitDialog;
        private readonly IWindowPresenter _windowPresenter;
        private readonly IServerOperationsExecutor _serverOperationsExecutor;

        public ServerInfoViewModel(Gardalor.ClientServer.ServerInfo serverInfo, ServerItemVm serverItemVm, IUserInteractiveService userInteractiveService,
            ConfiguratorServerInfo configuratorServerInfo, CommonConfig config, DisabledFeaturesInfo disabledFeaturesInfo, IWaitDialog waitDialog,
            IWindowPresenter windowPresenter, IServerOperationsExecutor serverOperationsExecutor, IAdvancedConfigProvider advancedConfigProvider,
            IServersViewModelsFactory serversViewModelsFactory, ExternalSystemStorage externalSystemStorage)
        {
            this.ServerItemVm = serverItemVm;
            this.UserInteractiveService = userInteractiveService;
            _configProvider = advancedConfigProvider;
            _externalSystemStorage = externalSystemStorage;
            _configuratorServerInfo = configuratorServerInfo;
            this.Config = config;
            _disabledFeaturesInfo = disabledFeaturesInfo;
            _waitDialog = waitDialog;
            _windowPresenter = windowPresenter;
            _serverOperationsExecutor = serverOperationsExecutor;

            this.ServerAddressAndPortEditorVm = serversViewModelsFactory.CreateServerAddressAndPortEditorVm(serverItemVm, serverInfo);

            // A null serverInfo, or one whose state is None, counts as not connected.
            this.IsConnected = serverInfo != null && serverInfo.ServerState != ServerStates.None;

            this.ConnectedServerInfoVm = new ConnectedServerInfoVm(serverInfo);

            // Both validator handlers are attached before ServerStorageStatus and
            // ServerOnOffStatus are first assigned below. Those setters call
            // UpdateValidationObject, so the first results already reach the bound properties.
            _serverStatusValidator.ValidationStatusChanged += (result) => this.ServerStatusValidationResult = result;
            _storageStatusValidator = new StorageStatusValidator(serverInfo);
            _storageStatusValidator.ValidationStatusChanged += (result) => this.StorageStatusValidationResult = result;
            this.ServerStorageStatus = serverItemVm.ServerStorageStatus;
            this.ServerOnOffStatus = serverItemVm.ServerOnOffStatus;

            this.OpenReplicationSettingsCommand = new RelayCommand(this.ChangeReplicationSettings);
            this.TryFixServerCommand = new RelayCommand(this.TryFixSelectedServerAsync);
            this.ConfigureServerCommand = new RelayCommand(this.ConfigureServer);
            this.SelfDiagnosticsCommand = new RelayCommand(this.OnSelfDiagnosticsCommand);
            this.SettingEmailCommand = new RelayCommand(this.OnSettingEmailCommand);

            var secServer = serverItemVm.SecServer;
            // With no SecServer, the replication and reservation flags keep their defaults and
            // SetServerStatus is not called, so ServerStatus stays unset.
            if (secServer == null)
            {
                return;
            }

            _applyChangeReplcationServerState = true;
            this.IsReplicationServer = secServer.IsReplicationServer;
            _applyChangeReplcationServerState = false;
            this.UseConstantReservation = secServer.UseConstantReservation;
            this.UseFastReservation = secServer.UseFastReservation;
            // Only the e-mail flag comes from the shared config rather than from the server
            // record.
            this.UseEmailNotification = this.Config.ServersReservingSettings.IsEmailNotificationEnabled;

            this.IsVideoAnalyticsServer = secServer.IsVideoAnalyticsServer();

            // Reservation settings need at least two servers and a server that is not video
            // analytics. For example, ServersCount 3 with a non-analytics server gives true, and
            // ServersCount 1 gives false.
            this.IsReservationSettingsAvailable = (this.Config.ServersCount > 1) && !this.IsVideoAnalyticsServer;

            // With one server, or with a video analytics server, replication is forced off under
            // the bypass flag, so the stored value is overwritten with false on the record too.
            // Otherwise the server can be a replication server only when fast reservation is off.
            if (this.Config.ServersCount <= 1 || this.IsVideoAnalyticsServer)
            {
                this.CanBeReplicationServer = false;
                _applyChangeReplcationServerState = true;
                this.IsReplicationServer = false;
                _applyChangeReplcationServerState = false;
            }
            else if (this.ServerItemVm.SecServer == null)
            {
                this.CanBeReplicationServer = false;
            }
            else
            {
                this.CanBeReplicationServer = !this.UseFastReservation;
            }
            this.SetServerStatus();
        }

        /// <summary>
        /// Raised after each accepted change of IsReplicationServer, including the ones the
        /// constructor makes. Dispose clears all subscribers.
        /// </summary>
        public event Action ServerBindingsChanged;

        public CommonConfig Config { get; }

        public ServerItemVm ServerItemVm { get; }
        public IUserInteractiveService UserInteractiveService { get; }

        /// <summary>
        /// The setter hands the whole ServerItemVm to the storage validator, not the new value.
        /// </summary>
        public ServerStorageStatus ServerStorageStatus
        {
            get { return NotifyPropertyGet(() => ServerStorageStatus); }
            set
            {
                NotifyPropertySet(() => ServerStorageStatus, value);
                _storageStatusValidator.UpdateValidationObject(ServerItemVm);
            }
        }

        public string ServerStatus
        {
            get { return NotifyPropertyGet(() => ServerStatus); }
            set { NotifyPropertySet(() => ServerStatus, value); }
        }

        public ValidationResult ServerStatusValidationResult
        {
            get { return NotifyPropertyGet(() => ServerStatusValidationResult); }
            set { NotifyPropertySet(() => ServerStatusValidationResult, value); }
        }

        public ValidationResult StorageStatusValidationResult
        {
            get { return NotifyPropertyGet(() => StorageStatusValidationResult); }
            set { NotifyPropertySet(() => StorageStatusValidationResult, value); }
        }

        /// <summary>
        /// Unlike the storage status, the new value itself is what gets validated here.
        /// </summary>
        public ServerOnOffStatus ServerOnOffStatus
        {
            get { return NotifyPropertyGet(() => ServerOnOffStatus); }
            set
            {
                NotifyPropertySet(() => ServerOnOffStatus, value);
                _serverStatusValidator.UpdateValidationObject(value);
            }
        }

        public ServerAddressAndPortEditorVm ServerAddressAndPortEditorVm
        {
            get { return NotifyPropertyGet(() => this.ServerAddressAndPortEditorVm); }
            set { NotifyPropertySet(() => this.ServerAddressAndPortEditorVm, value); }
        }

        public ConnectedServerInfoVm ConnectedServerInfoVm
        {
            get { return NotifyPropertyGet(() => this.ConnectedServerInfoVm); }
            private set { NotifyPropertySet(() => this.ConnectedServerInfoVm, value); }
        }

        public ICommand TryFixServerCommand { get; }

        public ICommand OpenReplicationSettingsCommand { get; }

        public ICommand ConfigureServerCommand { get; }

        public ICommand SelfDiagnosticsCommand { get; }
        public ICommand SettingEmailCommand { get; }


        /// <summary>
        /// A user change is dropped without any notification when GetCanBeReplicationServer or
        /// GetCanBeNonReplicationServer refuses it, so the bound control keeps showing the old
        /// value only if the view re-reads it. An accepted value is copied to the SecServer,
        /// changes the status text and raises ServerBindingsChanged.
        /// </summary>
        public bool IsReplicationServer
        {
            get { return NotifyPropertyGet(() => IsReplicationServer); }
            set
            {
                if (!_applyChangeReplcationServerState)
                {
                    if (value)
                    {
                        if (!this.GetCanBeReplicationServer())
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (!this.GetCanBeNonReplicationServer())
                        {
                            return;
                        }
                    }
                }

                NotifyPropertySet(() => IsReplicationServer, value);
                if (this.ServerItemVm.SecServer != null)
                {
                    this.ServerItemVm.SecServer.IsReplicationServer = value;
                }
                this.SetServerStatus();
                ServerBindingsChanged?.Invoke();
            }
        }

        public bool IsVideoAnalyticsServer
        {
            get { return NotifyPropertyGet(() => IsVideoAnalyticsServer); }
            set { NotifyPropertySet(() => IsVideoAnalyticsServer, value); }
        }

        /// <summary>
        /// Turning constant reservation on also turns fast reservation and e-mail notification off,
        /// through their setters, so those changes reach the record and the config too. Turning it
        /// off leaves them as they are.
        /// </summary>
        public bool UseConstantReservation
        {
            get { return NotifyPropertyGet(() => UseConstantReservation); }
            set
            {
                NotifyPropertySet(() => UseConstantReservation, value);
                if (value)
                {
                    this.UseFastReservation = false;
                    this.UseEmailNotification = false;
                }
                if (this.ServerItemVm.SecServer != null)
                {
                    this.ServerItemVm.SecServer.UseConstantReservation = value;
                }
            }
        }

        public bool UseFastReservation
        {
            get { return NotifyPropertyGet(() => UseFastReservation); }
            set
            {
                NotifyPropertySet(() => UseFastReservation, value);
                if (this.ServerItemVm.SecServer != null)
                {
                    this.ServerItemVm.SecServer.UseFastReservation = value;
                }
            }
        }

        /// <summary>
        /// The value goes to the shared config, and only when a SecServer exists. Without one, only
        /// the view-model property changes.
        /// </summary>
        public bool UseEmailNotification
        {
            get { return NotifyPropertyGet(() => UseEmailNotification); }
            set
            {
                NotifyPropertySet(() => UseEmailNotification, value);
                if (this.ServerItemVm.SecServer != null)
                {
                    this.Config.ServersReservingSettings.IsEmailNotificationEnabled = value;
                }
            }
        }

        public bool CanBeReplicationServer
        {
            get { return NotifyPropertyGet(() => CanBeReplicationServer); }
            set { NotifyPropertySet(() => CanBeReplicationServer, value); }
        }

        public bool IsReservationSettingsAvailable
        {
            get { return NotifyPropertyGet(() => IsReservationSettingsAvailable); }
            set { NotifyPropertySet(() => IsReservationSettingsAvailable, value); }
        }

        public bool IsConnected
        {
            get { return NotifyPropertyGet(() => IsConnected); }
            set { NotifyPropertySet(() => IsConnected, value); }
        }

        /// <summary>
        /// Only detaches the event handlers. The validators keep their subscriptions to this
        /// instance.
        /// </summary>
        public void Dispose()
        {
            this.ServerBindingsChanged = null;
        }

        /// <summary>
        /// The existence check inside ConfigureServerAsync looks at this.ServerItemVm, while the
        /// server to configure comes from the argument.
        /// </summary>
        public async Task OnEditingStartedAsync(ServerItemVm serverItemVm)
        {
            await this.ConfigureServerAsync(serverItemVm.SecServer);
        }

        /// <summary>
        /// This is an async void command handler, so every exception is handled here.
        /// MeaninglessException is ignored, and any other exception's message is shown to the user,
        /// including the success message that TryFixServer throws. The wait dialog is closed in
        /// every case.
        /// </summary>
        private async void TryFixSelectedServerAsync(object sender)
        {
            _waitDialog.Show();
            try
            {
                await Task.Run(() => this.TryFixServer());
            }
            catch (MeaninglessException)
            {
            }
            catch (Exception exception)
            {
                UserInteractiveService.ShowInfo(exception.Message);
            }
            _waitDialog.Close();
        }

        /// <summary>
        /// Runs on a worker thread. It points the selected server at this configurator's storage,
        /// then checks the result. Every path ends in an exception, so failure and success alike
        /// reach the user as an exception message.
        /// </summary>
        private void TryFixServer()
        {
            // Three progress steps are announced, two are started here, and the dialog is passed
            // into the provider call.
            _waitDialog.PrepareForLongOperations(3);
            _waitDialog.StartLongOperation(Strings.Configurator.ServersTab.GetDataAboutMainServer);
            var selectedServer = this.ServerItemVm.SecServer;
            var networkProtocol = _configuratorServerInfo.Credentials.NetworkProtocol;
            var storageServerUrls = new Gardalor.ClientServer.ServerUrls(_configProvider.GetStorageLocation(true), networkProtocol);
            var currentStorageId = _configProvider.GetStorageId();
            // A separate provider addresses the selected server directly, using the same
            // credentials but that server's own URLs.
            var advancedConfigProvider = new AdvancedConfigProvider(selectedServer.GetServerUrls(networkProtocol), _configuratorServerInfo.Credentials.AuthInfo);
            _waitDialog.StartLongOperation(MultiServersOperationsStrings.SendStorageInfoToCurrentServer);
            advancedConfigProvider.TryFixServer(selectedServer.Id, storageServerUrls, this.Config, _waitDialog);

            var expectedValue = advancedConfigProvider.GetStorageId();

            // The fix is treated as failed if the selected server now reports a storage id other
            // than the one this configurator uses.
            if (!expectedValue.Equals(currentStorageId))
            {
                throw new Gardalor.GardalorException(Strings.Configurator.ConfigStorage.FailFixServerAddress);
            }

            // The storage location is read again and compared with the value taken before the fix,
            // so a change during the operation also counts as a failure.
            var storageAddress = _configProvider.GetStorageLocation(true);
            var ourServerStorageAddress = new Gardalor.ClientServer.ServerUrls(storageAddress, networkProtocol);

            if (!ourServerStorageAddress.Equals(storageServerUrls))
            {
                throw new Gardalor.GardalorException(Strings.Configurator.ConfigStorage.FailFixServerAddress);
            }

            throw new Gardalor.GardalorException(Strings.Configurator.ConfigStorage.SuccessChangeAddress);
        }

        private async void ConfigureServer(object sender)
        {
            var selectedServer = this.ServerItemVm.SecServer;
            await this.ConfigureServerAsync(selectedServer);
        }

        /// <summary>
        /// Configuration goes ahead only when the server still exists and is reachable, and when
        /// the user service allows opening the server settings without saving the full config.
        /// </summary>
        private async Task ConfigureServerAsync(SecServer selectedServer)
        {
            if (!await this.CheckServerExistInConfig())
            {
                return;
            }
            if (!this.UserInteractiveService.CanOpenServerSettingsWithoutSavingFullConfig())
            {
                return;
            }
            _serverOperationsExecutor.ConfigureServer(_configuratorServerInfo, selectedServer, this.Config, _disabledFeaturesInfo,
                this.UserInteractiveService, _externalSystemStorage);
        }

        /// <summary>
        /// A missing SecServer returns false without any message. Otherwise the server's live state
        /// decides. NotExist and Unavailable each show their own message and return false, and any
        /// other state returns true.
        /// </summary>
        private async Task<bool> CheckServerExistInConfig()
        {
            var currentServer = this.ServerItemVm.SecServer;
            if (currentServer == null)
            {
                return false;
            }
            _waitDialog.ShowAndRun(1, Strings.Configurator.ServersTab.CheckServerState);
            var currentState = await ServersOperationHelper.GetActualServerStateAsync(currentServer.Id, _configProvider, this.Config);
            _waitDialog.Close();
            if (currentState == ServerState.NotExist)
            {
                UserInteractiveService.ShowInfo(Strings.ConfigStorage.Errors.ServerMissingInConfigurationError);
                return false;
            }
            if (currentState == ServerState.Unavailable)
            {
                UserInteractiveService.ShowInfo(Strings.Configurator.ServerSettingsEditor.ServerUnavailable);
                return false;
            }
            return true;
        }

        private async void OnSelfDiagnosticsCommand(object obj)
        {
            var selectedServer = this.ServerItemVm.SecServer;
            if (selectedServer == null)
            {
                return;
            }
            // The protocol comes from the global network settings here, not from the stored
            // credentials that TryFixServer uses.
            var networkProtocol = NetworkProtocolSettings.GetNetworkProtocol();
            var serverUrls = selectedServer.GetServerUrls(networkProtocol);

            var dependency = new SelfDiagnosticsConnection(serverUrls, _configuratorServerInfo.Credentials.AuthInfo);

            // The connection dependency and the diagnostics object are disposed when the using
            // block ends, which is after ShowOkCancel returns.
            using (var diagnosticsDependency = SelfDiagnosticsDependencyFactory.Create(dependency))
            using (var diagnostics = new ConfiguratorSelfDiagnostics(diagnosticsDependency))
            {
                // The diagnostics state is reset before the issue view model is built, and issues
                // are checked once under the wait dialog before the window opens.
                diagnostics.Reset();
                var viewModel = new IssueMainControlViewModel(diagnostics, serverUrls, Strings.GUI.SelfDiagnostics.ConfiguratorWindowTitle,
                    _configuratorServerInfo.Credentials.AuthInfo);
                _waitDialog.ShowAndRun(1, Strings.Configurator.ServersTab.CheckServerState);
                await viewModel.CheckIssuesManually();
                _waitDialog.Close();
                var options = new WindowPresenterOptions(false, WindowBottomButtons.Cancel, WindowPresenterColorScheme.Light, true);
                _windowPresenter.ShowOkCancel(viewModel, options);
            }
        }

        /// <summary>
        /// The e-mail editor works on the shared CommonConfig, so its changes apply to all servers,
        /// not only this one.
        /// </summary>
        private void OnSettingEmailCommand(object obj)
        {
            var sendEmailActionEditorVm = new SendEmailActionEditorVm(this.Config);
            var options = new WindowPresenterOptions();
            _windowPresenter.ShowOkCancel(sendEmailActionEditorVm, options);
        }

        /// <summary>
        /// The schedule editor is keyed by server id inside the shared config. Without a SecServer,
        /// nothing opens.
        /// </summary>
        private void ChangeReplicationSettings(object obj)
        {
            var selectedServer = this.ServerItemVm.SecServer;
            if (selectedServer == null)
            {
                return;
            }
            var vm = new ReplicationScheduleEditorVm(this.Config, selectedServer.Id);
            var options = new WindowPresenterOptions();
            _windowPresenter.ShowOkCancel(vm, options);
        }

        /// <summary>
        /// Replication status takes precedence. When a server is both video analytics and
        /// replication, the second assignment replaces the first, so only the replication label
        /// with its trailing comma remains.
        /// </summary>
        private void SetServerStatus()
        {
            this.ServerStatus = string.Empty;
            if (this.IsVideoAnalyticsServer)
            {
                this.ServerStatus = $"{Strings.Configurator.ServersTab.VideoAnalyticsServer},";
            }
            if (this.IsReplicationServer)
            {
                this.ServerStatus = $"{Strings.Configurator.ServersConfigEditor.ReplicationServer},";
            }
        }
    }
}
