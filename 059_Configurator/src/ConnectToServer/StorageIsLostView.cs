/*
 * Runs a window that lets the user recover when the Main Server storage of a connected server
 * can't be reached. Three stages are shown through the MainStageIsVisible,
 * TryFindStorageStageIsVisible and SetNewStorageStageIsVisible flags, and BackCommand and
 * NextCommand move between them. The constructor reads the current storage address, fills both
 * ServerInfoVm view models and starts a background lookup of the server's adapter addresses. From
 * the main stage the user can retry the connection, point the server at a found storage, or make
 * the current server the Main Server. Each of these actions runs on a worker thread behind a wait
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ConfigProviding;
using Gardalor.GUI;
using Gardalor.GUI.Authentication;
using Gardalor.Network;
using Gardalor.Util;
using Configurator.Common;
using GUISDK;
using GUISDK.Helpers;

namespace Configurator.ConnectToServer
{
    public partial class StorageIsLostView
    {
        /// <summary>
        /// Back and Next bind to the commands created near the end of the constructor; they stay
        /// null if the constructor exits early.
        /// </summary>
        public static readonly DependencyProperty BackCommandProperty =
            DependencyProperty.Register("BackCommand", typeof (ICommand), typeof (StorageIsLostView),
                new PropertyMetadata(null));

        public static readonly DependencyProperty NextCommandProperty =
            DependencyProperty.Register("NextCommand", typeof (ICommand), typeof (StorageIsLostView),
                new PropertyMetadata(null));

        /// <summary>
        /// The defaults show only the main stage; every code path sets all three stage flags
        /// together, so just one stage is visible at a time.
        /// </summary>
        public static readonly DependencyProperty MainStageIsVisibleProperty =
            DependencyProperty.Register("MainStageIsVisible", typeof (Boolean), typeof (StorageIsLostView),
                new PropertyMetadata(true));

        public static readonly DependencyProperty TryFindStorageStageIsVisibleProperty =
            DependencyProperty.Register("TryFindStorageStageIsVisible", typeof (Boolean), typeof (StorageIsLostView),
                new PropertyMetadata(false));

        public static readonly DependencyProperty SetNewStorageStageIsVisibleProperty =
            DependencyProperty.Register("SetNewStorageStageIsVisible", typeof (Boolean), typeof (StorageIsLostView),
                new PropertyMetadata(false));

        /// <summary>
        /// Filled once in the constructor with the storage host; it stays empty if construction
        /// stops early.
        /// </summary>
        public static readonly DependencyProperty ServerIsOffTextProperty =
            DependencyProperty.Register("ServerIsOffText", typeof (string), typeof (StorageIsLostView),
                new PropertyMetadata(""));

        /// <summary>
        /// Identifies this server to TryFixServer when it is pointed at a new storage.
        /// </summary>
        private readonly Guid _serverId;
        private readonly IUserInteractiveService _userInteractiveService;
        /// <summary>
        /// Provider for the server the user is connected to; every storage status query, repair and
        /// Main Server change goes through it.
        /// </summary>
        private readonly AdvancedConfigProvider _connectedConfigProvider;
        private readonly ServerCredentials _credentials;
        /// <summary>
        /// View model for the find-storage stage; its ServerUrl is the storage address tried by
        /// OnTryFixServerAsync.
        /// </summary>
        private readonly ServerInfoVm _serverInfoViewFindStorageVm;
        /// <summary>
        /// View model for the set-new-main stage; its ServerHost becomes the host of the new Main
        /// Server URL.
        /// </summary>
        private readonly ServerInfoVm _serverInfoViewSetCurrentMainVm;

        public ICommand BackCommand
        {
            get {return (ICommand) GetValue(BackCommandProperty); }
            set {SetValue(BackCommandProperty, value); }
        }

        public ICommand NextCommand
        {
            get { return (ICommand) GetValue(NextCommandProperty); }
            set { SetValue(NextCommandProperty, value); }
        }

        public bool MainStageIsVisible
        {
            get { return (Boolean)GetValue(MainStageIsVisibleProperty); }
            set { SetValue(MainStageIsVisibleProperty, value); }
        }

        public bool TryFindStorageStageIsVisible
        {
            get { return (Boolean)GetValue(TryFindStorageStageIsVisibleProperty); }
            set { SetValue(TryFindStorageStageIsVisibleProperty, value); }
        }

        public bool SetNewStorageStageIsVisible
        {
            get { return (Boolean)GetValue(SetNewStorageStageIsVisibleProperty); }
            set { SetValue(SetNewStorageStageIsVisibleProperty, value); }
        }

        public string ServerIsOffText
        {
            get { return (string)GetValue(ServerIsOffTextProperty); }
            set { SetValue(ServerIsOffTextProperty, value); }
        }  

        /// <summary>
        /// False only when the constructor could not read the storage location and closed the
        /// window; the fields set after that point are then null.
        /// </summary>
        public bool IsInit { get; private set; }

        /// <summary>
        /// Raised on the UI thread when a retry finds the storage active; the window does not close
        /// itself in that case.
        /// </summary>
        public event Action SuccessfullyConnected;

        internal StorageIsLostView(AdvancedConfigProvider connectedConfigProvider,
            Guid serverId, ServerCredentials credentials, 
            StorageStatus storageStatus, AuthHistoryController authHistoryController, IUserInteractiveService userInteractiveService)
        {
            InitializeComponent();
            _userInteractiveService = userInteractiveService;
            _connectedConfigProvider = connectedConfigProvider;
            _credentials = credentials;
            _serverId = serverId;
            string currentMain;
            // Reading the storage location is the only step that can abort construction; on
            // failure the window closes before any view model or command exists.
            try
            {
                currentMain = _connectedConfigProvider.GetStorageLocation(true).GetServerUrl(credentials.NetworkProtocol);
            }
            catch (ConfigProviderException ex)
            {
                ex.ToLogError("Could not get the address of the Main Server.");
                _userInteractiveService.ShowInfo(string.Format(Strings.Configurator.ConfigStorage.ServerSettingsDisconnect, credentials.ServerUrl));
                IsInit = false;
                Close();
                return;
            }
            IsInit = true;
            // Only the host part of the storage URL appears in the description text.
            var host = UrlHelper.GetHostFromUrl(currentMain);

            ServerIsOffText = string.Format(Strings.Configurator.ConfigStorage.MainServerOffDescr,
                host);

            _serverInfoViewFindStorageVm = new ServerInfoVm(authHistoryController, new List<string>(), true, true, false, true);
            ServerInfoViewFindStorage.DataContext = _serverInfoViewFindStorageVm;
            _serverInfoViewFindStorageVm.SetFirstAutoSearchElem();

            _serverInfoViewSetCurrentMainVm = new ServerInfoVm(authHistoryController, new List<string>(), true, true, true, false);
            ServerInfoViewSetCurrentMain.DataContext = _serverInfoViewSetCurrentMainVm;

            // Loads adapter choices for the current server with the same credentials; it is not
            // awaited, so construction continues meanwhile.
            _serverInfoViewSetCurrentMainVm.FillAdaptersListAsync(credentials.ServerUrl, credentials.NetworkProtocol, credentials.AuthInfo);

            var crServerHost = UrlHelper.GetHostFromUrl(credentials.ServerUrl);
            // Shows the credentials host at once; GetAdapterAddressAsync may later replace it with
            // an adapter IP.
            TextBlockMainCurrentMain.Text = string.Format(Strings.Configurator.ConfigStorage.MainCurrentMain, crServerHost);

            // Async void, so the constructor returns before the adapter list arrives.
            GetAdapterAddressAsync(credentials);

            BackCommand = new RelayCommand(ex => BackOnClick(ex));
            NextCommand = new RelayCommand(ex => NextOnClickAsync(ex));

            // When the storage URL is wrong while storage is active, the window opens straight on
            // the find-storage stage with Back hidden, so the main choices can't be reached.
            if (storageStatus.StorageUrlIsWrong && storageStatus.IsActive)
            {
                TryFindStorageStageIsVisible = true;
                SetNewStorageStageIsVisible = false;
                MainStageIsVisible = false;
                BackButton.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Asks the server for its network adapters and puts one of their addresses into the Main
        /// Server label. Each address is first tried in brackets; if that passes UrlHelper.IsUrl it
        /// is kept and the loop goes on, so a later match replaces it. Otherwise an address passing
        /// IsCorrectIpv4Address is taken, and the loop stops once any address has been chosen. A
        /// null or empty adapter list leaves the label unchanged.
        /// </summary>
        private async void GetAdapterAddressAsync(ServerCredentials credentials)
        {
            var serverUrls = new ServerUrls(credentials.ServerUrl);
            var adapterInfos = await ReceiveServerNetworkAdaptersAsync(serverUrls, credentials.AuthInfo);

            if (adapterInfos != null && adapterInfos.Count > 0)
            {
                var adapterIpAddress = string.Empty;

                foreach (var ipAddress in adapterInfos.SelectMany(networkAdapterInfo => networkAdapterInfo.IpAddresses))
                {
                    var ipAddressIpv6 = "[" + ipAddress + "]";
                    if (UrlHelper.IsUrl(ipAddressIpv6))
                    {
                        adapterIpAddress = ipAddressIpv6;
                    }
                    else
                    {
                        if(IsCorrectIpv4Address(ipAddress))
                        {
                            adapterIpAddress = ipAddress;
                        }

                        // This check sits only in the non-bracketed branch, so it also stops the
                        // loop on a bracketed address chosen earlier.
                        if (!string.IsNullOrEmpty(adapterIpAddress))
                        {
                            break;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(adapterIpAddress))
                {
                    TextBlockMainCurrentMain.Text = string.Format(Strings.Configurator.ConfigStorage.MainCurrentMain,
                        adapterIpAddress);
                }
            }
        }

        private bool IsCorrectIpv4Address(string ipAddress)
        {
            var listInd = new List<int>();
            for (var i = 0; i < ipAddress.Length; i++)
            {
                if (ipAddress[i] == ':')
                {
                    listInd.Add(i);
                }
            }
            return listInd.Count <= 2;
        }

        /// <summary>
        /// Runs GetNetworkAdaptersRequest on a dedicated long-running thread and casts its result
        /// to the adapter list. The catch covers only starting the task; an exception inside
        /// ExecuteRequest faults the returned task and surfaces where it is awaited. The null
        /// result is returned only when starting fails.
        /// </summary>
        private Task<List<NetworkAdapterInfo>> ReceiveServerNetworkAdaptersAsync(ServerUrls serverUrls,
            AuthInfo authInfo)
        {
            try
            {
                return Task<List<NetworkAdapterInfo>>.Factory.StartNew(
                    () =>
                        (List<NetworkAdapterInfo>)
                            ArchiveConnection.ExecuteRequest(new GetNetworkAdaptersRequest(serverUrls, authInfo)),
                    TaskCreationOptions.LongRunning);
            }
            catch (Exception ex)
            {
                ex.ToLogError("Error when receiving a server adapter list");
            }
            return Task.FromResult((List<NetworkAdapterInfo>)null);
        }

        /// <summary>
        /// Back closes the window from the main stage; from a sub-stage it restores the main stage
        /// and its title.
        /// </summary>
        private void BackOnClick(object sender)
        {
            if (MainStageIsVisible)
            {
                Close();
            }
            else
            {
                Title = Strings.Configurator.ConfigStorage.MainServerOff;
                MainStageIsVisible = true;
                TryFindStorageStageIsVisible = false;
                SetNewStorageStageIsVisible = false;
            }
        }

        /// <summary>
        /// Dispatches on the visible stage. On the main stage the checked radio button picks the
        /// find stage or a retry, with the set-new-main stage as the fallback when neither
        /// TryFindMainServerRb nor TryConnectAgainRb is checked. On a sub-stage it runs that
        /// stage's action.
        /// </summary>
        private async void NextOnClickAsync(object sender)
        {
            if (MainStageIsVisible)
            {
                if (TryFindMainServerRb.IsChecked == true)
                {
                    MainStageIsVisible = false;
                    TryFindStorageStageIsVisible = true;
                    SetNewStorageStageIsVisible = false;
                    Title = Strings.Configurator.ConfigStorage.MainServerOff3;
                }
                else if (TryConnectAgainRb.IsChecked == true)
                {
                    await TryConnectAgainAsync();
                }
                else
                {
                    Title = Strings.Configurator.ConfigStorage.MainServerOff4;
                    MainStageIsVisible = false;
                    TryFindStorageStageIsVisible = false;
                    SetNewStorageStageIsVisible = true;
                }
            }
            else if (TryFindStorageStageIsVisible)
            {
                await OnTryFixServerAsync();
            }
            else
            {
                await TryMakeCurrentServerMainAsync();
            }       
        }

        private async Task TryMakeCurrentServerMainAsync()
        {
            int port = UrlHelper.GetPortFromUrl(_credentials.ServerUrl, 8080);
            NetworkProtocol protocol = UrlHelper.GetNetworkProtocolFromUrl(_credentials.ServerUrl);
            string url = UrlHelper.CreateUrl(_serverInfoViewSetCurrentMainVm.ServerHost, port, protocol);

            var newServerLocation = new ServerUrls(url);

            // Nothing happens when the user service refuses; the wait dialog is not shown yet.
            if (!_userInteractiveService.CanMakeServerMain(url))
            {
                return;
            }
            var waitDialog = new WaitDialogWithoutAction();
            waitDialog.Show(true);
            // Five progress steps are reserved, and MakeCurrentServerMain receives the dialog to
            // report on.
            waitDialog.PrepareForLongOperations(5, String.Empty);
            try
            {
                // The change runs on a worker thread so the UI stays responsive; the window closes
                // only after it completes without throwing.
                await Task.Run(() => _connectedConfigProvider.MakeCurrentServerMain(newServerLocation, waitDialog));

                _userInteractiveService.ShowInfo(Strings.Configurator.ConfigStorage.SuccessTryConnect);
                Close();
            }
            catch (ConfigProviderException ex)
            {
                _userInteractiveService.ShowInfo(ex.Message);
            }
            catch (MeaninglessException)
            {
            }
            catch (Exception ex)
            {
                _userInteractiveService.ShowInfo(ex.Message);
            }
            finally
            {
                // Runs after success and after every failure, including the silently ignored
                // MeaninglessException, so the dialog is closed on every path.
                waitDialog.Close();
            }
        }

        /// <summary>
        /// Re-reads the storage status off the UI thread. When it is active, SuccessfullyConnected
        /// is raised through InvokeIfRequired so handlers run on the UI thread. The handler is
        /// copied to a local first, so an unsubscribe between the check and the call can't null it.
        /// Otherwise the user is told the Main Server is still off. Exceptions are only logged and
        /// show no message.
        /// </summary>
        private async Task TryConnectAgainAsync()
        {
            var waitDialog = new WaitDialogWithoutAction();
            waitDialog.ShowAndRun(1, Strings.Configurator.ConfiguratorMain.ConnectingToServer, true, "");
            try
            {
                await Task.Run(() =>
                {
                    var storageStatus = _connectedConfigProvider.GetStorageStatus();
                    if (storageStatus.IsActive)
                    {
                        GUIcommon.InvokeIfRequired(() =>
                        {
                            var eventHandler = SuccessfullyConnected;
                            if (eventHandler != null)
                            {
                                eventHandler();
                            }
                        });
                    }
                    else
                    {
                        _userInteractiveService.ShowInfo(Strings.Configurator.ConfigStorage.FailMainIsOff);
                    }
                });
            }
            catch (Exception ex)
            {
                ex.ToLogError("error while try connect again");
            }
            finally
            {
                waitDialog.Close();
            }
        }

        /// <summary>
        /// Reads the full configuration from the storage address entered in the find stage, using a
        /// new provider with the current auth. That configuration is then handed, with this
        /// server's id, to TryFixServer on the connected provider. The two-step wait dialog covers
        /// fetching and sending. On an exception the message is shown and the window stays open.
        /// </summary>
        private async Task OnTryFixServerAsync()
        {
            var newServerUrl = _serverInfoViewFindStorageVm.ServerUrl;
            var waitDialog = new WaitDialogWithoutAction();
            waitDialog.ShowAndRun(2, MultiServersOperationsStrings.GetSystemInfoByServer(newServerUrl), true, "");

            try
            {
                await Task.Run(() =>
                {
                    var serverUrl = new ServerUrls(newServerUrl);
                    var newStorageConfigProvider = new AdvancedConfigProvider(serverUrl, _credentials.AuthInfo);
                    var newConfig = newStorageConfigProvider.GetFullConfig();
                    waitDialog.StartLongOperation(MultiServersOperationsStrings.SendStorageInfoToCurrentServer);                    
                    _connectedConfigProvider.TryFixServer(_serverId, serverUrl, newConfig, waitDialog, true);

                    var storageStatus = _connectedConfigProvider.GetStorageStatus();
                    if (storageStatus.IsActive)
                    {
                        _userInteractiveService.ShowInfo(Strings.Configurator.ConfigStorage.SuccessTryConnect);
                    }
                    else
                    {
                        _userInteractiveService.ShowInfo(Strings.Configurator.ConfigStorage.FailMainIsOff);
                    }
                });
                // Reached whether the storage ended up active or not, as long as nothing threw.
                Close();
            }
            catch (ConfigProviderException exc)
            {
                _userInteractiveService.ShowInfo(exc.Message);
            }
            catch (MeaninglessException)
            {
            }
            catch (Exception exc)
            {
                _userInteractiveService.ShowInfo(exc.Message);
            }
            finally
            {
                waitDialog.Close();
            }
        }
    }
}
