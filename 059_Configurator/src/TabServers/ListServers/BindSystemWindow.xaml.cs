/*
 * Runs a dialog that attaches another server's system to the one the configurator is connected to.
 * A 100 ms timer keeps calling SetFirstAutoSearchElem on the server view model and recomputes
 * IsCorrectServerUrl for the XAML bindings. The bind command snapshots the entered URL and hands
 * AttachSystemAction to ServersOperationHelper.DoActionAndRestartConfiguratorAfterSuccessAsync.
 * AttachSystemAction checks the remote protocol version and license before calling
 * AttachSystemToCurrentSystem, which receives GetAttachedCredentials as a callback for logging in
 * to the attached server. Cancel either just closes the dialog or, when a restart is required
 * anyway, reconnects with the stored credentials first.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.GUI;
using Gardalor.GUI.Authentication;
using Configurator.Common;
using GUISDK;
using GUISDK.Helpers;
using Localization;
using Localization.Strings.Configurator;
using ConfigProviderUtils = Gardalor.ConfigProviding.ConfigProviderUtils;

namespace Configurator.TabServers.ListServers
{
    /// <summary>
    ///     Interaction logic for BindSystemWindow.xaml
    /// </summary>
    public partial class BindSystemWindow : Window, IAuthParametersGetter
    {
        private readonly ServerCredentials _credentials;
        /// <summary>
        /// When true, cancelling does not simply close the dialog: the user is informed and the
        /// configurator reconnects before DialogResult is set.
        /// </summary>
        private readonly bool _needRestartAnyWay;
        private readonly AdvancedConfigProvider _connectedConfigProvider;
        /// <summary>
        /// Set only in TryBindSystem and read by AttachSystemAction and GetAttachedCredentials, so
        /// every step of one attach attempt uses the same URL.
        /// </summary>
        private string _attachedServerUrl;

        private readonly CommonConfig _currentConfig;
        private readonly IAuthenticationService _authenticationService;
        private readonly IUserInteractiveService _userInteractiveService;
        private readonly IWaitDialog _waitDialog;
        private readonly ConfiguratorServerInfo _configuratorServerInfo;
        private readonly IConfiguratorSwitch _configuratorSwitch;
        private readonly ServerInfoVm _serverInfoVm;

        internal BindSystemWindow(AdvancedConfigProvider connectedConfigProvider, bool needRestartAnyWay,
            CommonConfig currentConfig, AuthHistoryController authHistoryController,
            IAuthenticationService authenticationService, IUserInteractiveService userInteractiveService,
            IWaitDialog waitDialog, ConfiguratorServerInfo configuratorServerInfo,
            IConfiguratorSwitch configuratorSwitch)
        {
            InitializeComponent();

            _currentConfig = currentConfig;
            _authenticationService = authenticationService;
            _userInteractiveService = userInteractiveService;
            _waitDialog = waitDialog;
            _configuratorServerInfo = configuratorServerInfo;
            _configuratorSwitch = configuratorSwitch;

            // Only measures how long opening the window takes; the elapsed time is logged at the
            // end of the constructor.
            var stopwatch = Stopwatch.StartNew();

            _connectedConfigProvider = connectedConfigProvider;
            _needRestartAnyWay = needRestartAnyWay;
            _credentials = configuratorServerInfo.Credentials;
            // The URL of every server in the current config is offered to the server view model as
            // a candidate.
            var availableServerUrls = currentConfig.Servers.Select(secServer => secServer.GetServerUrl()).ToList();
            _serverInfoVm = new ServerInfoVm(authHistoryController, availableServerUrls, true, true, false, true);
            ServerInfoView.DataContext = _serverInfoVm;
            _serverInfoVm.SetFirstAutoSearchElem();
            
            TryBindSystemCommand = new RelayCommand(TryBindSystem);
            CancelCommand = new RelayCommand(CloseWindow);

            // Elapsed fires every 100 ms until OnClosed stops the timer, so IsCorrectServerUrl
            // follows the user's typing.
            _timerServerFinder.Interval = 100;
            _timerServerFinder.Elapsed += CheckIsCorrectServerUrl;
            _timerServerFinder.Start();

            // Subscribing here ties the timer's lifetime to the window.
            Closed += OnClosed;

            stopwatch.Stop();
            ConfigProviderUtils.MergeActionLogger.LogInfo($"OPEN {nameof(BindSystemWindow)}; time = {stopwatch.ElapsedMilliseconds} ");
        }

        public bool
            TryAuthorize(ServerCredentials credentials)
        {
            // Accepts any credentials without checking them.
            return true;
        }

        private void OnClosed(object sender, EventArgs eventArgs)
        {
            // The timer is stopped and disposed first so no further Elapsed callbacks touch the
            // window after it closes. The owner window's effect is then cleared and it is enabled
            // again.
            _timerServerFinder.Stop();
            _timerServerFinder.Dispose();
            Owner.Effect = null;
            Owner.IsEnabled = true;
        }

        private async void CloseWindow(object o)
        {
            // Without a pending restart, setting DialogResult to false is enough to close the
            // dialog.
            if (!_needRestartAnyWay)
            {
                DialogResult = false;
                return;
            }

            _userInteractiveService.ShowInfo(Strings.Configurator.ConfigStorage.NeedRestartConfByChangeIp);
            // The reconnect uses the credentials captured from ConfiguratorServerInfo at
            // construction, and DialogResult is set only after it completes.
            await _configuratorSwitch.ReConnectAsync(_credentials, false);
            DialogResult = true;
        }

        #region Динамическое улучшение ввода ServerUrl

        /// <summary>
        /// A System.Timers.Timer with no SynchronizingObject raises Elapsed on a thread-pool
        /// thread. That is why CheckIsCorrectServerUrl routes its work through
        /// Invoking.InvokeIfRequired.
        /// </summary>
        private readonly System.Timers.Timer _timerServerFinder = new System.Timers.Timer();

        public ICommand TryBindSystemCommand
        {
            get { return (ICommand)GetValue(TryBindSystemCommandProperty); }
            set { SetValue(TryBindSystemCommandProperty, value); }
        }

        public static readonly DependencyProperty TryBindSystemCommandProperty =
            DependencyProperty.Register("TryBindSystemCommand", typeof(ICommand), typeof(BindSystemWindow), new PropertyMetadata(null));

        public ICommand CancelCommand
        {
            get { return (ICommand)GetValue(CancelCommandProperty); }
            set { SetValue(CancelCommandProperty, value); }
        }

        public static readonly DependencyProperty CancelCommandProperty =
            DependencyProperty.Register("CancelCommand", typeof(ICommand), typeof(BindSystemWindow), new PropertyMetadata(null));

        public bool IsCorrectServerUrl
        {
            get { return (bool)GetValue(IsCorrectServerUrlProperty); }
            set { SetValue(IsCorrectServerUrlProperty, value); }
        }

        public static readonly DependencyProperty IsCorrectServerUrlProperty =
            DependencyProperty.Register("IsCorrectServerUrl", typeof(bool), typeof(BindSystemWindow), new PropertyMetadata(false));

        private void CheckIsCorrectServerUrl(object sender, System.Timers.ElapsedEventArgs elapsedEventArgs)
        {
            // IsCorrectServerUrl is a dependency property tied to the window's thread, so the
            // check cannot run directly on the timer thread.
            Invoking.InvokeIfRequired(() =>
            {
                _serverInfoVm.SetFirstAutoSearchElem();
                try
                {
                    var serverUrl = _serverInfoVm.ServerUrl;

                    var invalidServerIP = InputVerificationHelper.GetIsInvalidServer(serverUrl);
                    // The URL counts as correct only when it is non-empty and the helper does not
                    // report it invalid. Any exception during the check also yields false and is
                    // logged.
                    IsCorrectServerUrl = !invalidServerIP && !string.IsNullOrEmpty(serverUrl);
                }
                catch (Exception e)
                {
                    IsCorrectServerUrl = false;
                    Log.Error(e, "error while check IsCorrectServerUrl");
                }
            });
        }

        #endregion

        private AuthInfo GetAttachedCredentials()
        {
            var regex = new Regex(@"(?:.*\:\/\/)(.*)");
            var ipWithPort = regex.Match(_attachedServerUrl).Groups[1]; //регуляркой убираем протокол
            var authParametrs = new AuthParametrs(string.Format(Strings.Configurator.ConfigStorage.AuthFor, ipWithPort), _attachedServerUrl, false, false);

            var successAuth = false;
            ServerCredentials credentials = null;


            // Authentication runs on the window's thread. An exception from Authenticate is logged
            // and treated the same as a refused login, because successAuth stays false.
            Invoking.InvokeIfRequired(() =>
            {
                try
                {
                    successAuth = _authenticationService.Authenticate(this, authParametrs);
                }
                catch (Exception e)
                {
                    Log.Error(e, "Error while authenticate bind system ABC8377A-CCFC-48F4-A541-043BF8B8CE06");
                }
            });

            // Credentials are read before success is checked, but they are returned only when
            // authentication succeeded.
            credentials = _authenticationService.Credentials;

            if (!successAuth)
            {
                // A failed login aborts the attach by throwing instead of returning null
                // credentials.
                throw new MeaninglessException();
            }

            return credentials.AuthInfo;
        }

        private async void TryBindSystem(object sender)
        {
            // The URL is captured at click time because the timer keeps working on the view model
            // while the long operation runs.
            _attachedServerUrl = _serverInfoVm.ServerUrl;
            await ServersOperationHelper.DoActionAndRestartConfiguratorAfterSuccessAsync(AttachSystemAction, Guid.Empty, _userInteractiveService, _waitDialog, _configuratorServerInfo, _configuratorSwitch);
        }

        private void AttachSystemAction()
        {
            // Prepares the wait dialog for the sequence of long operations before the first
            // StartLongOperation call.
            _waitDialog.PrepareForLongOperations(8,
                MultiServersOperationsStrings.AttachingSystem(_attachedServerUrl));
            _waitDialog.StartLongOperation(MultiServersOperationsStrings.CheckIntegrity);

            var serverPaths = new ServerUrls(_attachedServerUrl);

            var stopwatch = Stopwatch.StartNew();
            ServerInfo serverInfo;
            // The requester is disposed as soon as the server info has been fetched and checked.
            using (var serverInfoRequester = new ServerInfoRequester(new ServerInfoRequest(serverPaths)))
            {
                serverInfo = ((IServersRequesterBase)serverInfoRequester).EnlistActionOnceWithAbortDialogTry(CommonConfigProvider.Default, serverInfoRequester.GetServerInfo, serverInfoRequester.ServerUrls, serverInfoRequester.ExtraServiceUrl, Strings.Configurator.ConfigStorage.ErrorWrongProductTypes);

                var serverInfoEx = serverInfo as ServerInfoEx;
                // The version check applies only when the answer is a ServerInfoEx. A plain
                // ServerInfo skips it, while any ServerInfoEx whose protocol version is not 14
                // stops the attach after informing the user.
                if (serverInfoEx != null && serverInfoEx.ConfigurationProtocolVersion != 14)
                {
                    _userInteractiveService.ShowInfo(Strings.Configurator.ConfigStorage.VersionsWrongConf);
                    throw new MeaninglessException();
                }
            }
            stopwatch.Stop();
            ConfigProviderUtils.MergeActionLogger.LogInfo($"ServerInfoRequest for {_attachedServerUrl}; time = {stopwatch.ElapsedMilliseconds} ");

            // A server whose license fails the extended check stops the attach; the user sees the
            // server's license label text.
            if (!serverInfo.IsNvrLicenseValidExtendedCheck())
            {
                _userInteractiveService.ShowInfo(serverInfo.LicenseLabelString());
                throw new MeaninglessException();
            }

            _waitDialog.StartLongOperation(MultiServersOperationsStrings.CheckIntegrity);

            // GetAttachedCredentials is passed as a delegate, so the login prompt for the attached
            // server appears only when AttachSystemToCurrentSystem invokes it.
            _connectedConfigProvider.AttachSystemToCurrentSystem(serverPaths, GetAttachedCredentials, _currentConfig, _waitDialog);
        }
    }
}
