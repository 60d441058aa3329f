/*
 * Lets the user attach another system to the current one by entering that system's server URL. A
 * 100 ms timer keeps IsCorrectServerUrl in step with the URL field. The bind command hides the
 * window, checks that the server's configuration protocol version matches this client's, and then
 * calls AttachSystemToCurrentSystem. It hands that call GetAttachedCredentials, which prompts for
 * the other server's login. Each rejection found here re-shows the window and throws
 * MeaninglessException to end the wait-dialog action; on success a notice is shown and the
 * configurator restarts.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using Gardalor;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.ClientServer;
using Gardalor.GUI;
using Gardalor.GUI.Authentication;
using Gardalor.GUI.Components.NavigationState;
using Gardalor.GUI.WaitDialog;
using Gardalor.GUI.Web;
using Gardalor.Util;
using Configurator;
using GUISDK.Helpers;
using Localization;
using static Localization.Strings.Configurator.ConfigStorage;

namespace Configurator.ConfigStorage
{
    public partial class BindSystemWindow : Window, ICredentialsProvider, ICanShowMessageBox {
        public static readonly DependencyProperty TryBindSystemCommandProperty = DependencyProperty.Register(
            "TryBindSystemCommand", typeof(ICommand), typeof(BindSystemWindow), new PropertyMetadata(null));

        public ICommand TryBindSystemCommand {
            get { return (ICommand) GetValue(TryBindSystemCommandProperty); }
            set { SetValue(TryBindSystemCommandProperty, value); }
        }

        public static readonly DependencyProperty CancelCommandProperty = DependencyProperty.Register(
            "CancelCommand", typeof(ICommand), typeof(BindSystemWindow), new PropertyMetadata(null));

        public ICommand CancelCommand {
            get { return (ICommand)GetValue(CancelCommandProperty); }
            set { SetValue(CancelCommandProperty, value); }

        }

        public static readonly DependencyProperty IsCorrectServerUrlProperty = DependencyProperty.Register(
            "IsCorrectServerUrl", typeof(bool), typeof(BindSystemWindow), new PropertyMetadata(false));

        public bool IsCorrectServerUrl {
            get { return (bool) GetValue(IsCorrectServerUrlProperty); }
            set { SetValue(IsCorrectServerUrlProperty, value); }
        }

        /// <summary>
        /// The timer is disposed in the Closed handler set in the constructor, so the URL check
        /// stops once the window closes.
        /// </summary>
        private readonly Timer _timerServerFinder = new Timer();
        private readonly IAuthInfo _credentials;
        /// <summary>
        /// When true, cancelling does not simply close the dialog: it forces a restart with the
        /// original credentials and reports DialogResult true.
        /// </summary>
        private readonly bool _needRestartAnyWay;
        private readonly AdvancedConfigProvider _connectedConfigProvider;
        /// <summary>
        /// TryBindSystem sets this before the attach starts, and GetAttachedCredentials reads it
        /// later. That callback must therefore only run after TryBindSystem has captured the URL.
        /// </summary>
        private string _attachedServerUrl;
        private readonly CommonConfig _currentConfig;

        public BindSystemWindow(AdvancedConfigProvider connectedConfigProvider, IAuthInfo credentials, bool needRestartAnyWay, CommonConfig currentConfig) {
            InitializeComponent();
            _currentConfig = currentConfig;
            Stopwatch sw = Stopwatch.StartNew();
            _connectedConfigProvider = connectedConfigProvider;
            _credentials = credentials;
            _needRestartAnyWay = needRestartAnyWay;

            // The URL picker gets both the saved login history and every server URL already in the
            // current configuration as suggestions.
            var serverHistoryController = new AuthHistoryController();
            serverHistoryController.LoadServersHistory();
            var serversList = currentConfig.Servers.Select(secServer => secServer.GetServerUrl()).ToList();
            ServerInfoView.Initialize(serverHistoryController, serversList);
            ServerInfoView.SetFirstAutoSearchElem();

            TryBindSystemCommand = new RelayCommand(TryBindSystem);
            CancelCommand = new RelayCommand(CloseWindow);

            // System.Timers.Timer raises Elapsed on a pool thread, so the handler passes its work
            // through Invoking.InvokeIfRequired before it touches the view or the dependency
            // properties.
            _timerServerFinder.Interval = 100;
            _timerServerFinder.Elapsed += CheckIsCorrectServerUrl;
            _timerServerFinder.Start();
            Closed += (s, e) => _timerServerFinder.Dispose();
            sw.Stop();
            ConfigProviderUtils.MergeActionLogger.LogInfo($"OPEN BindSystemWindow; time = {sw.ElapsedMilliseconds} ");
        }
        public event IssueHasBeenDetectedFunc IssueHasBeenDetected;
        public event IssueHasBeenDetectedFunc IssueHasBeenResolvedItself;

        private void CloseWindow(object o) {
            // Plain cancel: setting DialogResult to false closes the modal window.
            if (!_needRestartAnyWay) {
                DialogResult = false;
                return;
            }
            GUIcommon.ShowInfo(this, Strings.Configurator.ConfigStorage.NeedRestartConfByChangeIp);
            ConfiguratorMain.GetConfiguratorMain.TryRestart(_credentials);
            DialogResult = true;
        }

        private void CheckIsCorrectServerUrl(object sender, ElapsedEventArgs elapsedEventArgs) {
            Invoking.InvokeIfRequired(() => {
                var serverUrl = ServerInfoView.ServerUrl;
                IsCorrectServerUrl = !StringUtils.ContainsWhiteSpace(serverUrl) && !string.IsNullOrEmpty(serverUrl);
                // что бы срабатывала встроенная в элемент валидация требующая заполнения поля
                ServerInfoView.SetFirstAutoSearchElem();
            });
        }

        private AuthInfo GetAttachedCredentials() {
            ITryToAuthorize authenticationService = AuthenticationServiceFactory.Create();
            string shorterServerUrl = _attachedServerUrl.Replace("http://", string.Empty);
            var authParametrs = new AuthParameters(string.Format(AuthFor, shorterServerUrl), _attachedServerUrl, false, false);
            IAuthInfo attachedCredentials = null;
            bool successAuth = false;
            // The window passes itself twice because it implements both ICredentialsProvider and
            // ICanShowMessageBox. The successAuth flag and the out value are captured from the
            // invoked lambda.
            Invoking.InvokeIfRequired(() => {
                successAuth = authenticationService.Authenticate(this, this, authParametrs, out attachedCredentials);
            });
            // A failed or cancelled login aborts the attach. The window comes back so the user can
            // edit the URL, and the exception unwinds out of the wait-dialog action.
            if (!successAuth) {
                Invoking.InvokeIfRequired(ShowWindow);
                throw new MeaninglessException();
            }
            return attachedCredentials.AuthInfo;
        }


        /// <summary>
        /// Accepts any credentials, so whatever the authentication dialog produces is passed on
        /// without a further check here.
        /// </summary>
        public bool TryAuthorize(IAuthInfo credentials) {
            return true;
        }

        private void TryBindSystem(object sender) {
            // The window is hidden, not closed, during the operation so the failure paths can show
            // it again with the entered URL intact.
            HideWindow();
            _attachedServerUrl = ServerInfoView.ServerUrl;
            ConfiguratorStorageHelper.WaitDialogWithTryCatch(host => {
                WaitDialogHelper helper = new WaitDialogHelper(8, ConstantsText.Text13(_attachedServerUrl));
                helper.StartLongOperation(ConstantsText.Text1);
                Stopwatch sw2 = Stopwatch.StartNew();
                string message;
                // The server-info request comes first, so an unreachable server or a wrong product
                // type is caught before any attach work begins.
                using (var requestExecutor = new RequestExecutor(new ServerInfoRequest(_attachedServerUrl))) {
                    WebHelper.HandleWebProtocolException(RequestHandlerProvider.GetRequestHandler(), requestExecutor.Request, requestExecutor.DefaultMessage, requestExecutor.DefaultMessage, Strings.Configurator.ConfigStorage.ErrorWrongProductTypes, out message);
                    var res = (ServerInfoEx) requestExecutor.GetResponse();
                    // A null response skips this check. A response whose configuration protocol
                    // version differs from this client's stops the bind before anything is
                    // attached.
                    if (res != null && res.ConfigurationProtocolVersion != RequestHandlerProvider.GetRequestHandler().GetConfigurationProtocolVersion()) {
                        GUIcommon.ShowInfo(this, Strings.Configurator.ConfigStorage.VersionsWrongConf);
                        Invoking.InvokeIfRequired(ShowWindow);
                        throw new MeaninglessException();
                    }
                }
                sw2.Stop();
                ConfigProviderUtils.MergeActionLogger.LogInfo($"ServerInfoRequest for {_attachedServerUrl}; time = {sw2.ElapsedMilliseconds} ");
                // Any message that is not exactly empty, including null, is treated as an error:
                // it is shown and the bind is aborted.
                if (message != string.Empty) {
                    GUIcommon.ShowInfo(this, message);
                    Invoking.InvokeIfRequired(ShowWindow);
                    throw new MeaninglessException();
                }
                    helper.StartLongOperation(ConstantsText.Text1);
                    // GetAttachedCredentials is passed as a delegate, so the login prompt appears
                    // only when the provider asks for credentials during the attach.
                    _connectedConfigProvider.AttachSystemToCurrentSystem(_attachedServerUrl, GetAttachedCredentials,
                        _currentConfig, helper);

                return null;
            }, () => {
                // Runs only when the action above completes without throwing; the configurator
                // then restarts with the original credentials.
                GUIcommon.ShowInfo(this, Strings.Configurator.ConfigStorage.SuccessConfWillBeRestart);
                ConfiguratorMain.GetConfiguratorMain.TryRestart(_credentials);
            }, this, true);
        }
        /// <summary>
        /// Collapsing and removing the taskbar entry keeps the window object alive and still the
        /// owner for the dialogs shown meanwhile.
        /// </summary>
        private void HideWindow() {
            this.Visibility = Visibility.Collapsed;
            ShowInTaskbar = false;
        }
        private void ShowWindow() {
            Visibility = Visibility.Visible;
            ShowInTaskbar = true;
        }

    }
}
