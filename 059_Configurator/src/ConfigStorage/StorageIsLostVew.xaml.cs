/*
 * Guides the user through recovery when the main configuration storage server is unreachable. It
 * works as a three-stage wizard whose stages are shown by three bool dependency properties, and
 * the code keeps exactly one of them true. From the first stage, Next either retries the
 * connection, moves to a stage for entering the storage server's new address, or moves to a stage
 * for making the current server the main one. Back returns to the first stage or closes the
 * window. Long actions run through ConfiguratorStorageHelper.WaitDialogWithTryCatch with a success
 * callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Gardalor;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.ClientServer;
using Gardalor.Config.Root;
using Gardalor.GUI;
using Gardalor.GUI.Authentication;
using Gardalor.GUI.Components.Attribute;
using Gardalor.GUI.Components.NavigationState;
using Gardalor.GUI.WaitDialog;
using Gardalor.Util;
using GUISDK.Controls;
using Localization;
using static Localization.Strings.Configurator.ConfigStorage;

namespace Configurator.ConfigStorage {
    public partial class StorageIsLostVew : Window {
        public static readonly DependencyProperty BackCommandProperty = DependencyProperty.Register(
            "BackCommand", typeof(ICommand), typeof(StorageIsLostVew), new PropertyMetadata(null));

        public ICommand BackCommand {
            get { return (ICommand)GetValue(BackCommandProperty); }
            set { SetValue(BackCommandProperty, value); }
        }

        public static readonly DependencyProperty NextCommandProperty = DependencyProperty.Register(
            "NextCommand", typeof(ICommand), typeof(StorageIsLostVew), new PropertyMetadata(null));

        public ICommand NextCommand {
            get { return (ICommand)GetValue(NextCommandProperty); }
            set { SetValue(NextCommandProperty, value); }
        }

        /// <summary>
        /// Defaults give true, false, false, so the window opens on the first stage unless the
        /// constructor chooses another.
        /// </summary>
        public static readonly DependencyProperty MainStageIsVisibleProperty = DependencyProperty.Register(
            "MainStageIsVisible", typeof(bool), typeof(StorageIsLostVew), new PropertyMetadata(true));

        public bool MainStageIsVisible {
            get { return (bool) GetValue(MainStageIsVisibleProperty); }
            set { SetValue(MainStageIsVisibleProperty, value); }
        }

        public static readonly DependencyProperty TryFindStorageStageIsVisibleProperty = DependencyProperty.Register(
            "TryFindStorageStageIsVisible", typeof(bool), typeof(StorageIsLostVew), new PropertyMetadata(false));

        public bool TryFindStorageStageIsVisible {
            get { return (bool) GetValue(TryFindStorageStageIsVisibleProperty); }
            set { SetValue(TryFindStorageStageIsVisibleProperty, value); }
        }

        public static readonly DependencyProperty SetNewStorageStageIsVisibleProperty = DependencyProperty.Register(
            "SetNewStorageStageIsVisible", typeof(bool), typeof(StorageIsLostVew), new PropertyMetadata(false));

        public bool SetNewStorageStageIsVisible {
            get { return (bool) GetValue(SetNewStorageStageIsVisibleProperty); }
            set { SetValue(SetNewStorageStageIsVisibleProperty, value); }
        }

        public static readonly DependencyProperty ServerIsOffTextProperty = DependencyProperty.Register(
            "ServerIsOffText", typeof(string), typeof(StorageIsLostVew), new PropertyMetadata(""));

        public string ServerIsOffText {
            get { return (string)GetValue(ServerIsOffTextProperty); }
            set { SetValue(ServerIsOffTextProperty, value); }
        }

        /// <summary>
        /// False when the constructor could not read the main storage URL and has already closed
        /// the window; the rest of the setup is then skipped.
        /// </summary>
        public bool IsInit { get; private set; }
        /// <summary>
        /// Raised only by TryConnectAgain when the storage reports active again; the window does
        /// not close itself in that case.
        /// </summary>
        public event Action SuccessfullyConnected;
        private readonly Guid _serverId;
        private readonly AdvancedConfigProvider _connectedConfigProvider;
        private readonly IAuthInfo _credentials;
        public StorageIsLostVew(AdvancedConfigProvider connectedConfigProvider, Guid serverId, IAuthInfo credentials, StorageStatus storageStatus) {
            InitializeComponent();
            _connectedConfigProvider = connectedConfigProvider;
            _credentials = credentials;
            _serverId = serverId;

            string mainUrl;
            // GetStorageUrl is called with true, and any ConfigProviderException from it ends
            // construction early: the error is logged, shown, and the window is closed.
            try {
                mainUrl = _connectedConfigProvider.GetStorageUrl(true);
            } catch (ConfigProviderException e) {
                UnhandleExceptionHandler.LogException(e, "Не удалось получить адрес главного сервера.");
                GUIcommon.ShowInfo(this, string.Format(ServerSettingsDisconnect, credentials.ServerUrl));
                IsInit = false;
                Close();
                return;
            }
            IsInit = true;
            // Only the host part of the main URL goes into the "server is off" description.
            string mainIp = UrlHelper.GetHostFromUrl(mainUrl);
            ServerIsOffText = string.Format(MainServerOffDescr, mainIp);

            var serverHistoryController = new AuthHistoryController();
            serverHistoryController.LoadServersHistory();
            ServerInfoViewFindStorage.Initialize(serverHistoryController, new List<string>());
            ServerInfoViewFindStorage.SetFirstAutoSearchElem();
            ServerInfoViewSetCurrentMain.Initialize(serverHistoryController, new List<string>());
            // The "make current main" stage is filled from the adapters of the server the user is
            // logged into, not from history.
            ServerInfoViewSetCurrentMain.FillAdaptersListAndSetFirst(credentials.ServerUrl, credentials.AuthInfo);

            string mainCurrrentUrl = UrlHelper.GetHostFromUrl(credentials.ServerUrl);
            // The caption first shows the host from the login URL. GetAdapterAddress may later
            // replace it with an adapter address once its request returns.
            TextBlockMainCurrentMain.Text = string.Format(MainCurrentMain, mainCurrrentUrl);
            // Fire-and-forget async call: the constructor does not wait, and the continuation
            // updates the caption later.
            GetAdapterAddress(credentials);

            BackCommand = new RelayCommand(BackOnClick);
            NextCommand = new RelayCommand(NextOnClick);

            // When the storage is active but its URL is wrong, the wizard opens directly on the
            // find-storage stage. Back is hidden there, so the user cannot return to the first
            // stage.
            if (storageStatus.StorageUrlIsWrong && storageStatus.IsActive) {
                TryFindStorageStageIsVisible = true;
                SetNewStorageStageIsVisible = false;
                MainStageIsVisible = false;
                BackButton.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Any exception from the request surfaces at the await and is logged here, leaving the
        /// caption as the constructor set it.
        /// </summary>
        private async void GetAdapterAddress(IAuthInfo credentials) {
            List<NetworkAdapterInfo> serverNeadapterList;
            try {
                serverNeadapterList =
                    await ReceiveServerNetworkAdapters(credentials.ServerUrl, credentials.AuthInfo);
            } catch (Exception e) {
                UnhandleExceptionHandler.LogException(e, "Ошибка при получении списка адаптеров сервера");
                return;
            }
            var serverAdapters = serverNeadapterList;
            if (serverAdapters != null && serverAdapters.Count > 0) {
                string candidateIp = string.Empty;
                var candidateList = serverAdapters.SelectMany(networkAdapterInfo => networkAdapterInfo.IpAddresses);
                foreach (var ipAddress in candidateList) {
                    // Brackets are added before the IPv6 test, and a chosen IPv6 candidate keeps
                    // them, as it would appear inside a URL.
                    string ipWithBracets = "[" + ipAddress + "]";
                    if (StringUtils.IsIpv6Address(ipWithBracets)) {
                        candidateIp = ipWithBracets;
                    } else {
                        if (IsCorrectIpv4Address(ipAddress)) {
                            candidateIp = ipAddress;
                        }
                        if (!string.IsNullOrEmpty(candidateIp)) {
                            break;
                        }
                    }
                }
                // If no address qualifies, the caption set in the constructor stays.
                if (!string.IsNullOrEmpty(candidateIp)) {
                    TextBlockMainCurrentMain.Text = string.Format(MainCurrentMain, candidateIp);
                }
            }
        }

        private bool IsCorrectIpv4Address(string ipAddress) {
            List<int> indexList = new List<int>();
            for (int i = 0; i < ipAddress.Length; i++) {
                if (ipAddress[i] == ':') {
                    indexList.Add(i);
                }
            }
            return indexList.Count <= 2;
        }

        /// <summary>
        /// The try only covers starting the task. A failure inside the request faults the returned
        /// task and is caught where it is awaited.
        /// </summary>
        private Task<List<NetworkAdapterInfo>> ReceiveServerNetworkAdapters(string serverUrl, AuthInfo authInfo) {
            try {
                // LongRunning asks for a dedicated thread, so the blocking request does not hold a
                // pool thread.
                return Task.Factory.StartNew(() => (List<NetworkAdapterInfo>)RequestExecutor.Execute(new GetNetworkAdaptersRequest(serverUrl, authInfo)),
                    TaskCreationOptions.LongRunning);
            } catch (Exception e) {
                UnhandleExceptionHandler.LogException(e, "Ошибка при получении списка адаптеров сервера");
            }
            // Reached only if starting the task threw; the caller handles the null list by leaving
            // the caption unchanged.
            return Task.FromResult((List<NetworkAdapterInfo>) null);
        }

        private void BackOnClick(object sender) {
            // On the first stage, Back closes the window; on either later stage it resets all
            // three flags to the first stage and restores its title.
            if (MainStageIsVisible) {
                Close();
                return;
            }
            Title = Strings.Configurator.ConfigStorage.MainServerOff;
            MainStageIsVisible = true;
            TryFindStorageStageIsVisible = false;
            SetNewStorageStageIsVisible = false;
        }

        private void NextOnClick(object sender) {
            if (MainStageIsVisible) {
                // The radio buttons pick the branch. Only the retry option acts at once; the other
                // two just switch the stage and the title.
                if (TryFindMainServerRb.IsChecked == true) {
                    MainStageIsVisible = false;
                    TryFindStorageStageIsVisible = true;
                    SetNewStorageStageIsVisible = false;
                    Title = Strings.Configurator.ConfigStorage.MainServerOff3;
                } else if (TryConnectAgainRb.IsChecked == true) { // попробовать соединится заново
                    TryConnectAgain();
                } else { // сделать этот текущим сервером
                    Title = Strings.Configurator.ConfigStorage.MainServerOff4;
                    MainStageIsVisible = false;
                    TryFindStorageStageIsVisible = false;
                    SetNewStorageStageIsVisible = true;
                }
            } else if (TryFindStorageStageIsVisible) {
                // Next on a later stage runs that stage's action: the address fix on the find
                // stage, otherwise promotion of the current server.
                OnTryFixServer();
            } else {
                TryMakeCurrentServerMain();
            }
        }

        private void TryMakeCurrentServerMain() {
            int httpPort = UrlHelper.GetPortFromUrl(_credentials.ServerUrl, 8080);
            string newServerUrl = UrlHelper.GetUrl(ServerInfoViewSetCurrentMain.ServerHost, httpPort);
            // Nothing runs unless the user confirms the exact URL that will become main.
            if (!GUIcommon.ConfirmDlg(this, string.Format(TrymakeCurrentMainQuest, newServerUrl))) {
                return;
            }
            // The success callback runs only if the action finishes without throwing; it reports
            // success and closes the window.
            ConfiguratorStorageHelper.WaitDialogWithTryCatch(MakeCurrentServerMain(newServerUrl), () => {
                GUIcommon.ShowInfo(this, SuccessTryConnect);
                Close();
            }, this, true);
        }

        private WaitDialogAction MakeCurrentServerMain(string newServerUrl) {
            return host => {
                    // Passes true to the provider with the new URL; the action returns null as its
                    // wait-dialog result.
                    _connectedConfigProvider.MakeCurrentServerMain(newServerUrl, true);
                return null;
            };
        }

        private void TryConnectAgain() {
            // Re-reads the storage status once. There is no retry loop, so each Next click makes
            // one attempt.
            StorageStatus storageStatus = ConfiguratorStorageHelper.GetStorageStatus(this, _connectedConfigProvider);
            if (storageStatus.IsActive) {
                SuccessfullyConnected?.Invoke();
            } else {
                McMessageBox.Show(this, Strings.Configurator.ConfigStorage.FailMainIsOff,
                    string.Empty, McMessageBoxButton.OK, MessageBoxType.Information);
            }
        }

        private void OnTryFixServer() {
            string newServerUrl = ServerInfoViewFindStorage.ServerUrl;
            // After a fix that does not throw, ShowStatusMessageOnSuccess re-checks the real
            // status rather than assuming the fix worked.
            ConfiguratorStorageHelper.WaitDialogWithTryCatch(TryFixServer(newServerUrl), ShowStatusMessageOnSuccess, this, true);
        }

        private void ShowStatusMessageOnSuccess() {
            // The window closes whether or not the storage came back; only the message type
            // differs.
            if (ConfiguratorStorageHelper.GetStorageStatus(this, _connectedConfigProvider).IsActive) {
                McMessageBox.Show(this, Strings.Configurator.ConfigStorage.SuccessTryConnect, string.Empty, McMessageBoxButton.OK, MessageBoxType.Information);
            } else {
                McMessageBox.Show(this, Strings.Configurator.ConfigStorage.FailMainIsOff, string.Empty, McMessageBoxButton.OK, MessageBoxType.Exclamation);
            }
            Close();
        }

        private WaitDialogAction TryFixServer(string newServerUrl) {
            return host => {
                WaitDialogHelper helper = new WaitDialogHelper(3, string.Empty);
                helper.StartLongOperation(ConstantsText.Text14(newServerUrl));
                // A separate provider reaches the entered server with the current login, and 60000
                // is passed to its constructor, to read that server's full configuration first.
                var prov = new AdvancedConfigProvider(newServerUrl, _credentials.AuthInfo, 60000);
                CommonConfig mainServeconfig = prov.GetFullConfig();
                helper.StartLongOperation(ConstantsText.Text15);

                // That configuration, the id of the server this window was opened for, and the new
                // URL are handed to the connected provider, which applies the fix with false as
                // the last argument.
                _connectedConfigProvider.TryFixServer(_serverId, newServerUrl, mainServeconfig, false); 
                
                return null;
            };
        }

    }
}
