/*
 * Drives a two-stage window for the case where the main configuration storage server is off or has
 * lost its licence. The constructor resolves the storage URL through the connected provider,
 * closing with a message if that fails, then fills the texts and server picker and starts an
 * asynchronous lookup of this server's network addresses to refine the shown address. On the main
 * stage the user can install a licence on the storage server, retry the connection, or go on to a
 * second stage that makes the current server the main one. The Back and Next commands move between
 * stages through the MainStageIsVisible and SetNewStorageStageIsVisible flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ConfigProviding;
using Gardalor.GUI;
using Gardalor.GUI.Authentication;
using Gardalor.Util;
using GUISDK.Controls;
using static Localization.Strings.Configurator.ConfigStorage;
using Configurator.LicenseInstall;

namespace Configurator.ConfigStorage
{
    /// <summary>
    /// Interaction logic for StorageLicenceLost.xaml
    /// </summary>
    public partial class StorageLicenceLost
    {
        /// <summary>
        /// Bound from XAML; the constructor sets it to a command running BackOnClick.
        /// </summary>
        public static readonly DependencyProperty BackCommandProperty = DependencyProperty.Register("BackCommand",
         typeof(ICommand), typeof(StorageLicenceLost), new PropertyMetadata(null));

        public ICommand BackCommand
        {
            get => (ICommand)GetValue(BackCommandProperty);
            set => SetValue(BackCommandProperty, value);
        }

        public static readonly DependencyProperty NextCommandProperty = DependencyProperty.Register("NextCommand",
            typeof(ICommand), typeof(StorageLicenceLost), new PropertyMetadata(null));

        public ICommand NextCommand
        {
            get => (ICommand)GetValue(NextCommandProperty);
            set => SetValue(NextCommandProperty, value);
        }

        #region Свойства для взаимодействия с вьюшкой
        /// <summary>
        /// Defaults to true, so the window opens on the main stage while the second stage starts
        /// hidden.
        /// </summary>
        public static readonly DependencyProperty MainStageIsVisibleProperty =
            DependencyProperty.Register("MainStageIsVisible", typeof(bool), typeof(StorageLicenceLost), new PropertyMetadata(true));

        public bool MainStageIsVisible
        {
            get => (bool)GetValue(MainStageIsVisibleProperty);
            set => SetValue(MainStageIsVisibleProperty, value);
        }

        public static readonly DependencyProperty SetNewStorageStageIsVisibleProperty =
            DependencyProperty.Register("SetNewStorageStageIsVisible", typeof(bool), typeof(StorageLicenceLost), new PropertyMetadata(false));

        public bool SetNewStorageStageIsVisible
        {
            get => (bool)GetValue(SetNewStorageStageIsVisibleProperty);
            set => SetValue(SetNewStorageStageIsVisibleProperty, value);
        }

        public static readonly DependencyProperty ServerIsOffTextProperty =
        DependencyProperty.Register("ServerIsOffText", typeof(string), typeof(StorageLicenceLost), new PropertyMetadata(""));

        public string ServerIsOffText
        {
            get => (string)GetValue(ServerIsOffTextProperty);
            set => SetValue(ServerIsOffTextProperty, value);
        }

        /// <summary>
        /// False when the constructor could not resolve the storage URL and closed the window
        /// early.
        /// </summary>
        public bool IsInit { get; private set; }
        #endregion

        /// <summary>
        /// Raised from TryConnectAgain only when the storage reports itself active.
        /// </summary>
        public event Action SuccessfullyConnected;

        private readonly AdvancedConfigProvider _connectedConfigProvider;
        private readonly ConfigStorageCredentials _credentials;
        private readonly string _storageIp;
        private readonly int _storagePort;

        public StorageLicenceLost(AdvancedConfigProvider connectedConfigProvider, ConfigStorageCredentials credentials, StorageStatus storageStatus)
        {
            InitializeComponent();
            // The window is its own DataContext, so the XAML binds straight to the dependency
            // properties declared here.
            DataContext = this;
            _connectedConfigProvider = connectedConfigProvider;
            _credentials = credentials;

            string nsStorageUrl;
            try
            {
                nsStorageUrl = _connectedConfigProvider.GetStorageUrl(true);
            }
            catch (ConfigProviderException ex)
            {
                Log.Exception(ex, "Не удалось получить адрес главного сервера.");
                GUIcommon.ShowInfo(this, string.Format(ServerSettingsDisconnect, credentials.ServerUrl));
                IsInit = false;
                // After this early return the storage host and port keep their defaults (null and
                // 0) and the commands are never set.
                Close();
                return;
            }

            IsInit = true;
            _storageIp = UrlHelper.GetHostFromUrl(nsStorageUrl);
            ServerIsOffText = string.Format(MainServerLicenceOffDescr, _storageIp);
            // 8080 is used when the storage URL carries no port.
            _storagePort = UrlHelper.GetPortFromUrl(nsStorageUrl, 8080);
            var authHistoryController = new AuthHistoryController();
            authHistoryController.LoadServersHistory();

            ServerInfoViewSetCurrentMain.Initialize(authHistoryController, new List<string>());
            ServerInfoViewSetCurrentMain.FillAdaptersListAndSetFirst(credentials.ServerUrl, credentials.AuthInfo);

            var thisServerAddress = UrlHelper.GetHostFromUrl(credentials.ServerUrl);
            // The host from the credentials URL is shown first; GetAdapterAddress may replace it
            // once the adapter list arrives.
            TextBlockMainCurrentMain.Text = string.Format(MainCurrentMain, thisServerAddress);
            // Not awaited: the async void method returns at its first await, and it logs and
            // swallows its own errors.
            GetAdapterAddress(credentials);
            BackCommand = new RelayCommand(BackOnClick);
            NextCommand = new RelayCommand(NextOnClick);

            // When the storage is active but its URL is wrong, both stages and the Back button are
            // hidden.
            if (storageStatus.StorageUrlIsWrong && storageStatus.IsActive)
            {
                SetNewStorageStageIsVisible = false;
                MainStageIsVisible = false;
                BackButton.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Walks every IP address of every adapter: an address whose bracketed form is a valid URL
        /// is taken and the loop goes on, while any other address is taken if it passes
        /// IsCorrectIpv4Address, and the loop stops there once some address has been found. E.g. if
        /// the first address passes the bracketed check and the second fails it but has at most two
        /// colons, the second one is shown.
        /// </summary>
        private async void GetAdapterAddress(ConfigStorageCredentials credentials)
        {
            List<NetworkAdapterInfo> networkAdapters;
            try
            {
                networkAdapters = await ReceiveServerNetworkAdapters(credentials.ServerUrl, credentials.AuthInfo);
            }
            catch (Exception ex)
            {
                Log.Exception(ex, "Ошибка при получении списка адаптеров сервера");
                return;
            }
            
            if (networkAdapters != null && networkAdapters.Count > 0)
            {
                var foundServerAddress = string.Empty;

                foreach (var ipAddress in networkAdapters.SelectMany(networkAdapterInfo => networkAdapterInfo.IpAddresses))
                {
                    var ipAddressFormatted = "[" + ipAddress + "]";

                    if (ipAddressFormatted.IsValidUrlAddress())
                    {
                        foundServerAddress = ipAddressFormatted;
                    }
                    else
                    {
                        if (IsCorrectIpv4Address(ipAddress))
                        {
                            foundServerAddress = ipAddress;
                        }

                        //Если нашли адрес, то не идем дальше
                        if (!string.IsNullOrEmpty(foundServerAddress))
                            break;
                    }
                }

                if (!string.IsNullOrEmpty(foundServerAddress))
                {
                    TextBlockMainCurrentMain.Text = string.Format(MainCurrentMain, foundServerAddress);
                }
            }
        }

        private bool IsCorrectIpv4Address(string ipAddress)
        {
            var dotsIndexes = new List<int>();

            for (int i = 0; i < ipAddress.Length; i++)
            {
                if (ipAddress[i] == ':') dotsIndexes.Add(i);
            }

            return dotsIndexes.Count <= 2;
        }

        /// <summary>
        /// The request runs on a long-running task; the catch covers only StartNew itself, while a
        /// failure inside the request surfaces at the await in GetAdapterAddress.
        /// </summary>
        private Task<List<NetworkAdapterInfo>> ReceiveServerNetworkAdapters(string serverUrl, AuthInfo authInfo)
        {
            try
            {
                return Task<List<NetworkAdapterInfo>>.Factory.StartNew(() =>
                    (List<NetworkAdapterInfo>) new GetNetworkAdaptersRequest(serverUrl, authInfo).Process(),
                    TaskCreationOptions.LongRunning);
            }
            catch (Exception ex)
            {
                Log.Exception(ex, "Ошибка при получении списка адаптеров сервера");
            }

            // Reached only when StartNew throws; GetAdapterAddress treats the null result as no
            // adapters.
            return Task.FromResult<List<NetworkAdapterInfo>>(null);
        }

        /// <summary>
        /// On the main stage Back closes the window; on the second stage it restores the title and
        /// returns to the main stage.
        /// </summary>
        private void BackOnClick(object sender)
        {
            if (MainStageIsVisible)
            {
                Close();
                return;
            }

            Title = MainServerOff;

            MainStageIsVisible = true;
            SetNewStorageStageIsVisible = false;
        }

        /// <summary>
        /// On the main stage the radio buttons are checked in order: licence install, then retry,
        /// and with neither checked the second stage opens. On the second stage Next tries to make
        /// the current server main.
        /// </summary>
        private void NextOnClick(object sender)
        {
            if (MainStageIsVisible)
            {
                if (TryAddLicenceMainServer.IsChecked == true)
                {
                    // Uses the storage host and port resolved in the constructor.
                    LicenseInstallerConstructor.CreateAndStart(GUIcommon.FindActiveWindow(), _storageIp, _storagePort, _credentials.AuthInfo);
                    return;
                }

                if (TryConnectAgainRb.IsChecked == true)
                {
                    TryConnectAgain();
                    return;
                }

                Title = MainServerOff4;

                MainStageIsVisible = false;
                SetNewStorageStageIsVisible = true;

                return;
            }

            TryMakeCurrentServerMain();
        }

        private void TryMakeCurrentServerMain()
        {
            // The current server's port, or 8080 if it has none, is joined with the host picked in
            // ServerInfoViewSetCurrentMain.
            var port = UrlHelper.GetPortFromUrl(_credentials.ServerUrl, 8080);
            var newServerUrl = ServerInfoViewSetCurrentMain.ServerHost.ToServerUrl(port);

            // If the user declines, nothing changes and the window stays on the second stage.
            if (!GUIcommon.ConfirmDlg(this, string.Format(TrymakeCurrentMainQuest, newServerUrl)))
                return;

            // The info message and Close run only after the wait-dialog action completes.
            ConfiguratorStorageHelper.WaitDialogWithTryCatch(MakeCurrentServerMain(newServerUrl), () =>
            {
                GUIcommon.ShowInfo(this, SuccessTryConnect);
                Close();
            }, this, true);
        }

        private WaitDialog.WaitDialogAction MakeCurrentServerMain(string newServerUrl)
        {
            return host =>
            {
                _connectedConfigProvider.MakeCurrentServerMain(newServerUrl, true);
                // The provider call is the action's only work, so it returns no result.
                return null;
            };
        }

        private void TryConnectAgain()
        {
            // If the storage is not active, a message is shown and the window stays open for
            // another choice.
            var status = ConfiguratorStorageHelper.GetStorageStatus(this, _connectedConfigProvider);

            if (status.IsActive)
            {
                SuccessfullyConnected?.Invoke();
                return;
            }
            
            McMessageBox.Show(this, FailMainIsOff);
        }
    }
}
