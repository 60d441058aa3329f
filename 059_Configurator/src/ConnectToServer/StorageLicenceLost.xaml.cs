/*
 * A two-stage WPF dialog for when the storage server reached through the connected config provider
 * has no licence. The constructor resolves that server's URL, fills the texts and starts two
 * background loads for the connected server: its adapter list for the host picker, and an IP
 * address to show in place of its host name. On the first stage, Next installs a licence on the
 * storage server, retries the connection, or moves to the second stage. On the second stage, Next
 * makes the connected server the main one. MainStageIsVisible and SetNewStorageStageIsVisible hold
 * the stage, and Back and Next read them to choose what to do.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.GUI;
using Gardalor.GUI.Authentication;
using Gardalor.Network;
using Gardalor.Util;
using Configurator.Common;
using Configurator.LicenseInstall;
using GUISDK;
using Localization;
using Localization.Strings.Configurator;

namespace Configurator.ConnectToServer
{
    /// <summary>
    /// Логика взаимодействия для StorageLicenceLost.xaml
    /// </summary>
    public partial class StorageLicenceLost
    {
        #region Dependency Properties

        /// <summary>
        /// Command bound to the Back button; the constructor sets it to BackOnClick.
        /// </summary>
        public static readonly DependencyProperty BackCommandProperty =
            DependencyProperty.Register("BackCommand", typeof(ICommand), typeof(StorageLicenceLost), new PropertyMetadata());

        public ICommand BackCommand
        {
            get { return (ICommand)GetValue(BackCommandProperty); }
            set { SetValue(BackCommandProperty, value); }
        }

        /// <summary>
        /// Command bound to the Next button; the constructor sets it to NextOnClickAsync, so all
        /// stage changes go through these two commands.
        /// </summary>
        public static readonly DependencyProperty NextCommandProperty =
            DependencyProperty.Register("NextCommand", typeof(ICommand), typeof(StorageLicenceLost), new PropertyMetadata());

        public ICommand NextCommand
        {
            get { return (ICommand)GetValue(NextCommandProperty); }
            set { SetValue(NextCommandProperty, value); }
        }

        /// <summary>
        /// True while the first stage (choose what to do about the lost licence) is shown;
        /// BackOnClick and NextOnClickAsync branch on it.
        /// </summary>
        public static readonly DependencyProperty MainStageIsVisibleProperty =
            DependencyProperty.Register("MainStageIsVisible", typeof(bool), typeof(StorageLicenceLost), new PropertyMetadata(true));

        public bool MainStageIsVisible
        {
            get { return (bool)GetValue(MainStageIsVisibleProperty); }
            set { SetValue(MainStageIsVisibleProperty, value); }
        }
 
        /// <summary>
        /// True while the stage for choosing a new main server is shown; the code keeps it the
        /// opposite of MainStageIsVisible, except when the constructor hides both.
        /// </summary>
        public static readonly DependencyProperty SetNewStorageStageIsVisibleProperty =
            DependencyProperty.Register("SetNewStorageStageIsVisible", typeof(bool), typeof(StorageLicenceLost), new PropertyMetadata(false));

        public bool SetNewStorageStageIsVisible
        {
            get { return (bool)GetValue(SetNewStorageStageIsVisibleProperty); }
            set { SetValue(SetNewStorageStageIsVisibleProperty, value); }
        }

        /// <summary>
        /// Message naming the storage server's host, filled once in the constructor.
        /// </summary>
        public static readonly DependencyProperty ServerIsOffTextProperty =
            DependencyProperty.Register("ServerIsOffText", typeof(string), typeof(StorageLicenceLost), new PropertyMetadata(""));

        public string ServerIsOffText
        {
            get { return (string)GetValue(ServerIsOffTextProperty); }
            set { SetValue(ServerIsOffTextProperty, value); }
        }

        #endregion Dependency Properties

        /// <summary>
        /// Source of the storage server location, also used to make the connected server the main
        /// one.
        /// </summary>
        private readonly AdvancedConfigProvider _connectedConfigProvider;
        private readonly ServerInfoVm _serverInfoVm;
        private readonly ServerCredentials _credentials;
        /// <summary>
        /// URLs of the storage server, used when installing a licence on it; stays null when the
        /// constructor fails early.
        /// </summary>
        private readonly ServerUrls _serverUrls;
        private readonly IUserInteractiveService _userInteractiveService;

        /// <summary>
        /// Инициализирует окно со всеми полями по переданной информации
        /// </summary>
        internal StorageLicenceLost(AdvancedConfigProvider connectedConfigProvider, ServerCredentials credentials, Gardalor.ConfigProviding.StorageStatus storageStatus,
            AuthHistoryController authHistoryController, IUserInteractiveService userInteractiveService)
        {
            InitializeComponent();
            DataContext = this;
            var networkProtocol = credentials.NetworkProtocol;
            _connectedConfigProvider = connectedConfigProvider;
            _credentials = credentials;
            _userInteractiveService = userInteractiveService;

            string storageUrl;
            try
            {
                // Passing true to GetStorageLocation and applying the connected server's protocol
                // gives the storage server's URL.
                storageUrl = _connectedConfigProvider.GetStorageLocation(true).GetServerUrl(networkProtocol);
            }
            catch (ConfigProviderException e)
            {
                Logger.Log(e, "Could not get the address of the Main Server.");
                _userInteractiveService.ShowInfo(string.Format(Strings.Configurator.ConfigStorage.ServerSettingsDisconnect, credentials.ServerUrl));
                // On failure the window closes before the later fields are set, so _serverUrls and
                // _serverInfoVm stay null; the caller should check IsInit before showing the
                // window.
                IsInit = false;
                this.Close();
                return;
            }
            _serverUrls = new ServerUrls(storageUrl);
            IsInit = true;

            var storageHost = UrlHelper.GetHostFromUrl(storageUrl);
            ServerIsOffText = string.Format(Strings.Configurator.ConfigStorage.MainServerLicenceOffDescr, storageHost);

            // The view model lists the connected server's adapters, and its ServerHost becomes the
            // host of the new main server in TryMakeCurrentServerMainAsync.
            _serverInfoVm = new ServerInfoVm(authHistoryController, new List<string>(), true, true, true, false);
            ServerInfoViewSetCurrentMain.DataContext = _serverInfoVm;
            _serverInfoVm.FillAdaptersListAsync(credentials.ServerUrl, credentials.NetworkProtocol, credentials.AuthInfo);
            string mainServerHostTo = UrlHelper.GetHostFromUrl(credentials.ServerUrl);
            // Shows the host name at once; GetAdapterAddressAsync may later replace it with an IP
            // address.
            TextBlockMainCurrentMain.Text = string.Format(Strings.Configurator.ConfigStorage.MainCurrentMain, mainServerHostTo);
            // Fire-and-forget: the constructor returns before the adapter list arrives.
            GetAdapterAddressAsync(credentials);

            BackCommand = new RelayCommand(BackOnClick);
            NextCommand = new RelayCommand(NextOnClickAsync);
            // When the storage URL is wrong but the storage server is active, both stages and the
            // Back button are hidden, so only Next stays usable.
            if (storageStatus.StorageUrlIsWrong && storageStatus.IsActive)
            {
                SetNewStorageStageIsVisible = false;
                MainStageIsVisible = false;
                BackButton.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Puts an IP address of the connected server into the header text. Any failure, or an
        /// empty or null adapter list, is logged or ignored and leaves the host name in place.
        /// </summary>
        private async void GetAdapterAddressAsync(ServerCredentials credentials)
        {
            var serverUrls = new ServerUrls(credentials.ServerUrl);
            List<NetworkAdapterInfo> adapters;
            try
            {
                adapters = await ReceiveServerNetworkAdaptersAsync(serverUrls, credentials.AuthInfo);
            }
            catch (Exception ex)
            {
                Logger.Log(ex, "Error when receiving a server adapter list");
                return;
            }
            if (adapters == null || adapters.Count <= 0)
            {
                return;
            }
            var serverHost = string.Empty;
            // Flattens the IP addresses of all adapters into one sequence, in adapter order.
            var ipPool = adapters.SelectMany(networkAdapterInfo => networkAdapterInfo.IpAddresses);
            foreach (var ip in ipPool)
            {
                //пользователь ipv6 не будет вводить в адрес, использует только ipv4
                var ipv6Address = "[" + ip + "]";
                // If UrlHelper.IsUrl accepts the address in brackets, it is kept but the loop goes
                // on. A later address that passes IsCorrectIpv4Address replaces it and ends the
                // loop, and a later bracketed address replaces it too.
                if (UrlHelper.IsUrl(ipv6Address))
                {
                    serverHost = ipv6Address;
                    continue;
                }
                if(IsCorrectIpv4Address(ip))
                    serverHost = ip;
                if (!string.IsNullOrEmpty(serverHost))
                    break;
            }
            if (!string.IsNullOrEmpty(serverHost))
            {
                TextBlockMainCurrentMain.Text = string.Format(Strings.Configurator.ConfigStorage.MainCurrentMain, serverHost);
            }
        }

        private bool IsCorrectIpv4Address(string ipAddress)
        {
            var colonSymbol = new List<int>();
            for (int i = 0; i < ipAddress.Length; i++)
            {
                if(ipAddress[i] == ':')
                    colonSymbol.Add(i);
            }
            //возможно строка порта
            if (colonSymbol.Count <= 2)
                return true;
            return false;
        }

        /// <summary>
        /// Получать список сетевых адаптеров сервера
        /// </summary>
        private Task<List<NetworkAdapterInfo>> ReceiveServerNetworkAdaptersAsync(ServerUrls serverUrls, AuthInfo authInfo)
        {
            try
            {
                return Task<List<NetworkAdapterInfo>>.Factory.StartNew(() =>
                {
                    return (List<NetworkAdapterInfo>)ArchiveConnection.ExecuteRequest(
                        new GetNetworkAdaptersRequest(serverUrls, authInfo));
                }, TaskCreationOptions.LongRunning);
            }
            catch (Exception ex)
            {
                Logger.Log(ex, "Error when receiving a server adapter list");
            }
            return Task.FromResult<List<NetworkAdapterInfo>>(null);

        }

        /// <summary>
        /// On the first stage Back closes the window; on the second it restores the first stage and
        /// its title.
        /// </summary>
        private void BackOnClick(object sender)
        {
            if (MainStageIsVisible)
            {
                Close();
                return;
            }
            Title = Strings.Configurator.ConfigStorage.MainServerOff;
            MainStageIsVisible = true;
            SetNewStorageStageIsVisible = false;
        }

        /// <summary>
        /// On the first stage, the checked radio button picks the action: the licence installer, a
        /// connection retry, or, when neither is checked, moving to the second stage. On the second
        /// stage, Next always tries to make the connected server the main one.
        /// </summary>
        private async void NextOnClickAsync(object sender)
        {
            if (MainStageIsVisible)
            {
                if (TryAddLicenceMainServer.IsChecked == true)
                {
                    // The window stays open while the licence installer runs.
                    LicenseInstallerConstructor.CreateAndStart(_serverUrls, _credentials.AuthInfo, _credentials.NetworkProtocol);
                    return;
                }
                if (TryConnectAgainRb.IsChecked == true)
                {
                    await TryConnectAgainAsync();
                    return;
                }
                Title = Strings.Configurator.ConfigStorage.MainServerOff4;
                MainStageIsVisible = false;
                SetNewStorageStageIsVisible = true;
                return;
            }
            await TryMakeCurrentServerMainAsync();


        }

        #region Main Server Status

        /// <summary>
        /// Checks the licence off the UI thread behind a wait dialog. It raises
        /// SuccessfullyConnected only when the storage server reports a licensed state, and shows a
        /// failure message otherwise. Exceptions are only logged, and the dialog is closed in every
        /// case.
        /// </summary>
        private async Task TryConnectAgainAsync()
        {
            var waitDialog = new WaitDialogWithoutAction();
            waitDialog.ShowAndRun(1, ConfiguratorMain.ConnectingToServer, true, "");
            try
            {
                var isActive = await Task.Run(IsStorageLicenseActive);
                if (isActive.Equals(true))
                {
                    var handler = SuccessfullyConnected;
                    handler?.Invoke();
                    return;
                }
                _userInteractiveService.ShowInfo(Strings.Configurator.ConfigStorage.FailMainIsOff);
            }
            catch (Exception ex)
            {
                Logger.Log(ex, "error while try connect again");
            }
            finally
            {
                waitDialog.Close();
            }

        }

        /// <summary>
        /// Asks the storage server for its info. It returns true only when the reply is a
        /// ServerInfoEx whose state is not NoLicense. A reply of another type, a null reply or any
        /// exception gives false.
        /// </summary>
        private bool IsStorageLicenseActive()
        {
            try
            { 
                {
                    var serverInfo = ArchiveConnection.ExecuteRequest(
                        new ServerInfoRequest(
                            new ServerUrls(
                                _connectedConfigProvider.GetStorageLocation(true), _credentials.NetworkProtocol))) as ServerInfoEx;
                    if (serverInfo != null && (serverInfo.ServerState != ServerStates.NoLicense))
                        return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return false;
        }


        private async Task TryMakeCurrentServerMainAsync()
        {
            int port = UrlHelper.GetPortFromUrl(_credentials.ServerUrl, 8080);
            var netProtocol = UrlHelper.GetNetworkProtocolFromUrl(_credentials.ServerUrl);

            var mainServerHostTo = UrlHelper.CreateUrl(_serverInfoVm.ServerHost, port, netProtocol);
            var newServerLocation = new ServerUrls(mainServerHostTo);

            if (!_userInteractiveService.CanMakeServerMain(mainServerHostTo))
                return;
            var waitDialog = new WaitDialogWithoutAction();
            waitDialog.Show(true);
            // Prepares the wait dialog for 5 steps; the dialog is passed to MakeCurrentServerMain,
            // which runs on a worker thread.
            waitDialog.PrepareForLongOperations(5, string.Empty);
            
            try
            {
                await Task.Run(() => _connectedConfigProvider.MakeCurrentServerMain(newServerLocation, waitDialog));
                _userInteractiveService.ShowInfo(Strings.Configurator.ConfigStorage.SuccessTryConnect);
                // The window closes only on success; on any error it stays open with the message
                // shown.
                Close();
            }
            catch (ConfigProviderException e)
            {
                _userInteractiveService.ShowInfo(e.Message);
            }
            catch (MeaninglessException)
            {
                //nop
            }
            catch (Exception ex)
            {
                _userInteractiveService.ShowInfo(ex.Message);
            }
            finally
            {
                waitDialog.Close();
            }
        }

        #endregion
        /// <summary>
        /// False when the storage server's address could not be read and the window was closed
        /// inside the constructor.
        /// </summary>
        public bool IsInit { get; private set; }

        /// <summary>
        /// Raised only by TryConnectAgainAsync, after the storage server reports a licence again.
        /// </summary>
        public event Action SuccessfullyConnected;

    }
}
