/*
 * Main window of the configurator. It takes its services through the constructor and copies them
 * into static properties so other code can reach them, then connects to a server, either directly
 * from command-line connection data or through a sign-in view. TryConnectToServer queries the
 * server state, checks the product and protocol versions, records the server id and loads the full
 * configuration. ConnectionStart then authenticates the user, checks the storage and the user's
 * rights, and shows the configuration editor. Both methods share _commonConfig, _serverId,
 * _successCheckAuthorize and _connectedConfigProvider, so TryConnectToServer must run before
 * ConnectionStart for _serverId to be set. Static helpers wrap server commands and turn known
 * server exceptions into localized messages.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Threading;
using Gardalor;
using Gardalor.Action_;
using Gardalor.ClientServer;
using Gardalor.ClientServer.ClientLib;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.DemoMode;
using Gardalor.GUI;
using Gardalor.GUI.Authentication;
using Microsoft.Win32;
using MsgBox = System.Windows.MessageBox;
using SystemFonts = System.Windows.SystemFonts;
using Gardalor.SelfDiagnostics.Handler;
using Gardalor.SelfDiagnostics.Issues;
using Gardalor.RealTimeFrameProviding;

namespace Configurator
{
    /// <summary>
    /// Interaction logic for ConfiguratorMain.xaml
    /// </summary>
    public partial class ConfiguratorMain : Window, IComponentConnector, ISelfDiagnosticsSource, IAuthenticationOwner, IMcLoggerOwner, IDisposable
    {
        /// <summary>
        /// Kept so Window_Closed can dispose the creator when the window closes; the provider it
        /// returns is stored in the static DecodedVideoProvider.
        /// </summary>
        readonly IDecodedVideoProviderCreator _decodedVideoProviderCreator;
        /// <summary>
        /// Created in the constructor, which subscribes it to global handling and attaches it to
        /// this window; Dispose detaches it from the window again.
        /// </summary>
        readonly IConfiguratorSelfDiagnostics _selfDiagnostics;

        /// <summary>
        /// Raised by TryConnectToServer with a TryConnectionToServerIssue carrying the server
        /// address when the server info request fails with a ServerConnectionException.
        /// </summary>
        public event ProblemHandler IssueHasBeenDetected;
        public event ProblemHandler IssueHasBeenResolvedItself;

        /// <summary>
        /// Set by the constructor after InitializeComponent and read through GetConfiguratorMain,
        /// so it refers to the most recently constructed window.
        /// </summary>
        private static ConfiguratorMain _configuratorMain;

        /// <summary>
        /// Starts at the current directory and is moved by KostylFillCommonConfig to the folder of
        /// the configuration file the user picked.
        /// </summary>
        public static string InitialPath = PathManager.CurrentDirectory;
        
        public static bool IsFullVersion = true;

        public static bool IsClientVersion = true;

        /// <summary>
        /// This and the static properties below are filled from the constructor arguments, so other
        /// code can use the services without a reference to the window; each new ConfiguratorMain
        /// overwrites them.
        /// </summary>
        internal static IFrameDecodingService FrameDecodingService { get; private set; }

        internal static IDecodedVideoProvider DecodedVideoProvider { get; private set; }

        internal static IDisabledFeaturesInfo DisabledFeaturesInfo { get; private set; }

        internal static ActionSettingsGuiControlProvider ActionSettingsGuiControlProvider { get; private set; }
        internal static IConfiguratorBehaviour ConfiguratorBehaviour { get; private set; }
        internal static IRtChannelsProvider RtChannelsProvider { get; private set; }
        internal static IChannelsConfigReader ChannelsConfigReader { get; private set; }
        internal static IMultiServerConfigReader MultiServerConfigReader { get; private set; }
        internal static IPluginClientToolSet PluginClientToolSet { get; private set; }

        internal static ConfigStorage.ServerRevIdChecker RevisionIdChecker { get; set; }

        /// <summary>
        /// The delegate reads the field each time it is invoked, so callers see the configuration
        /// that is current at call time, including later reassignments, and not a snapshot.
        /// </summary>
        public Func<CommonConfig> GetCommonConfig()
        {
            return () => _commonConfig;
        }


        /// <summary>
        /// The exchange can either return an error or throw one; both end up in ex and are rethrown
        /// so that a single set of catch clauses maps each known server exception to its localized
        /// message. The exception is still returned, or null on success, so the caller can branch
        /// on it after the user has seen the message. Example: a ServerAccessDeniedException shows
        /// MsgNotAuthorizated and is returned to the caller.
        /// </summary>
        public static Exception ExecSrvCmd(CommandRequest commandObj)
        {
            Exception ex = null;
            try
            {
                try
                {
                    ex = ClientServerExchange.ExecSrvCmd(commandObj);
                }
                catch (Exception exchangeErr)
                {
                    ex = exchangeErr;
                }

                if (ex != null)
                {
                    // Rethrown only to reach the message mapping below; the outer catch clauses
                    // swallow it and the method returns it instead.
                    throw ex;
                }
            }
            catch (ServerLicenseException)
            {
                GUIcommon.ShowInfo(null, Localization.Strings.Common.MsgIncorrectLicense);
            }
            catch (ServerNotConfiguredException)
            {
                GUIcommon.ShowInfo(null, Localization.Strings.Common.MsgNotConfigured);
            }
            catch (ServerNotAuthentificatedException)
            {
                GUIcommon.ShowInfo(null, Localization.Strings.Common.MsgWrongAuthentificate);
            }
            catch (ServerAccessDeniedException)
            {
                GUIcommon.ShowInfo(null, Localization.Strings.Common.MsgNotAuthorizated);
            }
            catch (ServerRequestErrorException srErr)
            {
                GUIcommon.ShowInfo(null, srErr.Message);
            }
            catch (ServerConnectionException)
            {
                GUIcommon.ShowInfo(null, Localization.Strings.Common.MsgServerUnavailable);
            }
            catch (ServerArchiveFilesCorrupted)
            {
                GUIcommon.ShowInfo(null, Localization.Strings.Common.MsgArchiveFilesCorrupted);
            }
            catch (ServerIncorrectConfigException)
            {
                GUIcommon.ShowInfo(null, Localization.Strings.Common.MsgIncorrectConfig);
            }
            catch (Exception ex1)
            {
                // Any other error is shown as an unavailable server.
                ex1.IgnoreException("");
                GUIcommon.ShowInfo(null, Localization.Strings.Common.MsgServerUnavailable);
            }

            return ex;
        }

        /// <summary>
        /// Uses the same exception-to-message mapping as ExecSrvCmd but returns null on any
        /// failure, so a null result means either that the server sent nothing or that an error was
        /// already shown to the user.
        /// </summary>
        public static object ReceiveObj(ServerRequest requestObj)
        {
            object retVal = null; ;

            try
            {
                retVal = ClientServerExchange.ReceiveObj(requestObj);
            }
            catch (ServerLicenseException)
            {
                GUIcommon.ShowInfo(null, Localization.Strings.Common.MsgIncorrectLicense);
            }
            catch (ServerNotConfiguredException)
            {
                GUIcommon.ShowInfo(null, Localization.Strings.Common.MsgNotConfigured);
            }
            catch (ServerNotAuthentificatedException)
            {
                GUIcommon.ShowInfo(null, Localization.Strings.Common.MsgWrongAuthentificate);
            }
            catch (ServerAccessDeniedException)
            {
                GUIcommon.ShowInfo(null, Localization.Strings.Common.MsgNotAuthorizated);
            }
            catch (ServerRequestErrorException srErr)
            {
                GUIcommon.ShowInfo(null, srErr.Message);
            }
            catch (ServerConnectionException)
            {
                GUIcommon.ShowInfo(null, Localization.Strings.Common.MsgServerUnavailable);
            }
            catch (ServerArchiveFilesCorrupted)
            {
                GUIcommon.ShowInfo(null, Localization.Strings.Common.MsgArchiveFilesCorrupted);
            }
            catch (ServerIncorrectConfigException)
            {
                GUIcommon.ShowInfo(null, Localization.Strings.Common.MsgIncorrectConfig);
            }
            catch (Exception ex)
            {
                ex.IgnoreException("");
                GUIcommon.ShowInfo(null, Localization.Strings.Common.MsgServerUnavailable);
            }

            return retVal;
        }

        public ConfiguratorServerInfo ConfiguratorServerInfo { get; private set; }

        /// <summary>
        /// Every dependency is checked before any state changes, so a null argument throws
        /// ArgumentNullException and leaves the statics as they were. The window is then hidden: it
        /// becomes visible only when ShowCommonConfigEditorPage puts the editor into it. Full
        /// command-line connection data triggers a direct connection; anything less opens the
        /// sign-in view.
        /// </summary>
        public ConfiguratorMain(
            IFrameDecodingService frameDecodingService,
            IDisabledFeaturesInfo disabledFeaturesInfo,
            IConfiguratorBehaviour configuratorBehaviour,
            IVideoRenderParams videoRenderParams,
            IDecodedVideoProviderCreator decodedVideoProviderCreator,
            IActionSettingsControlFactory actionSettingsControlFactory,
            IChannelsConfigReader channelsConfigReader,
            IMultiServerConfigReader multiServerConfigReader,
            IRtChannelsProvider rtChannelsProvider,
            IPluginClientToolSet pluginClientToolSet
            )
        {
            if (frameDecodingService == null)
                throw new ArgumentNullException(nameof(frameDecodingService));
            if (disabledFeaturesInfo == null)
                throw new ArgumentNullException(nameof(disabledFeaturesInfo));
            if (configuratorBehaviour == null)
                throw new ArgumentNullException(nameof(configuratorBehaviour));
            if (videoRenderParams == null)
                throw new ArgumentNullException(nameof(videoRenderParams));
            if (decodedVideoProviderCreator == null)
                throw new ArgumentNullException(nameof(decodedVideoProviderCreator));
            if (actionSettingsControlFactory == null)
                throw new ArgumentNullException(nameof(actionSettingsControlFactory));
            if (channelsConfigReader == null)
                throw new ArgumentNullException(nameof(channelsConfigReader));
            if (multiServerConfigReader == null)
                throw new ArgumentNullException(nameof(multiServerConfigReader));
            if (rtChannelsProvider == null)
                throw new ArgumentNullException(nameof(rtChannelsProvider));
            if (pluginClientToolSet == null)
                throw new ArgumentNullException(nameof(pluginClientToolSet));

            _decodedVideoProviderCreator = decodedVideoProviderCreator;
            _selfDiagnostics = new ConfiguratorSelfDiagnostics();
            _selfDiagnostics.SubscribeGlobalHandling();
            _selfDiagnostics.HandleWindow(this);

            RtChannelsProvider = rtChannelsProvider;
            DisabledFeaturesInfo = disabledFeaturesInfo;
            FrameDecodingService = frameDecodingService;
            // The provider comes from the creator's initialization; the creator itself is disposed
            // in Window_Closed.
            DecodedVideoProvider = decodedVideoProviderCreator.InitAndGetProvider();
            ConfiguratorBehaviour = configuratorBehaviour;
            ChannelsConfigReader = channelsConfigReader;
            MultiServerConfigReader = multiServerConfigReader;
            PluginClientToolSet = pluginClientToolSet;
            ActionSettingsGuiControlProvider = new ActionSettingsGuiControlProvider(actionSettingsControlFactory);
            InitializeComponent();
            HelpForm.ShowHelp(HelpValues.StartConfigurator);
            // Initial server info from the module; TryConnectToServer and ConnectionStart replace
            // it once the server has been contacted.
            ConfiguratorServerInfo = ConfiguratorModule.ConfiguratorServerInfo;
            _configuratorMain = this;
            Title = BrirarelVersion.GetProgramTitle(BrirarelProduct.GetCurrent(), Localization.Strings.Configurator.ConfiguratorMain.ProgramName);
            Hide();
            CommandLineArgs parsedArgs = CommandLineArgs.Create();
            // All three values are required and the null-conditional covers missing arguments.
            // Example: an IP and a user name with port 0 fail this test, so the user gets the
            // sign-in view instead.
            if (!String.IsNullOrEmpty(parsedArgs?.ServerIp)
            && parsedArgs.ServerPort != 0
            && !String.IsNullOrEmpty(parsedArgs.UserName))
            {
                var credentials = new ServerConnectionCredentials();
                credentials.CurrentUserCredentials.UserName = parsedArgs.UserName;
                credentials.CurrentUserCredentials.Password = parsedArgs.PassHash;
                // External users authenticate as Windows users; all others as standard users.
                credentials.CurrentUserCredentials.UserType = parsedArgs.IsExternalUser ? UserType.Windows : UserType.Standard;
                credentials.ServerPort = parsedArgs.ServerPort;
                credentials.ServerIp = parsedArgs.ServerIp;
                // Must be set before TryConnectToServer, because its blocked and unlicensed
                // branches only reopen the sign-in view when the window was not started this way.
                IsRunFromStandalone = true;
                _commonConfig = TryConnectToServer(credentials);
                // The window closes only when there is no configuration and authorization was not
                // confirmed. When TryConnectToServer hit a ConfigProviderException it returns null
                // but sets the flag, so ConnectionStart still runs, with reconnectIfFail false,
                // and tries to load the configuration itself.
                if (_commonConfig == null && !_successCheckAuthorize)
                    Close();
                else
                    ConnectionStart(credentials, false);
            }
            else if (_commonConfig == null)
            {
                // Without complete command-line data and with no configuration loaded, the user is
                // asked to sign in.
                ShowConnectToServerView();
            }
        }

        public CommonConfig CommonConfig => _commonConfig;
        /// <summary>
        /// When true, Window_Closing lets the window close without consulting the content.
        /// </summary>
        public bool SkipAskingBeforeClosing { get; set; }

        public bool IsRunFromStandalone { get; set; }

        public static ConfiguratorMain GetConfiguratorMain => _configuratorMain;

        /// <summary>
        /// Demo credentials skip the server entirely: a demo user is installed and the
        /// configuration is filled from a file or left empty, and the result is always true.
        /// Otherwise TryConnectToServer runs inside a wait dialog and its authorization flag
        /// becomes the result.
        /// </summary>
        public bool TryAuthorize(ServerConnectionCredentials credentials)
        {
            if (DemoModeAuthentication.CheckIsDemoMode(credentials))
            {
                var user = DemoModeAuthentication.CreateUser(DemoMode.Configurator);
                AuthInitializer.SetCurrentCredentialsAndUser(credentials, user);
                KostylFillCommonConfig();
                return true;
            }

            var waitDialog = new WaitDialog(this, Localization.Strings.Configurator.ConfiguratorMain.ConnectingToServer, host =>
            {
                // The lambda returns null because the outcome is carried by _commonConfig and
                // _successCheckAuthorize, not by the dialog result.
                _commonConfig = TryConnectToServer(credentials);
                return null;
            });
            waitDialog.Run();
            // True when the full configuration was loaded, and also when a ConfigProviderException
            // left it null; false on every other path.
            return _successCheckAuthorize;
        }


        /// <summary>
        /// Reset to false at the start of each TryConnectToServer call and set to true only after
        /// the configuration request either succeeds or fails with a ConfigProviderException.
        /// </summary>
        private bool _successCheckAuthorize;
        public static IMcLogger Logger { get; } = NLogManager.GetLoggerFor("Configurator");

        public IMcLogger LoggerInstance => Logger;

        /// <summary>
        /// Stops the server list refresh before reconnecting. Unlike the constructor, a null
        /// configuration here always closes the window after an error message, whatever the
        /// authorization flag says.
        /// </summary>
        public void TryRestart(ServerConnectionCredentials credentials)
        {
            ServersConfigEditor.GetServersConfigEditor?.StopServersUpdating();

            _commonConfig = TryConnectToServer(credentials);
            if (_commonConfig == null)
            {
                GUIcommon.ShowInfo(this, Localization.Strings.ConfigStorage.Errors.ErrorGetServerInfo, credentials.GetServerStr());
                Close();
                return;
            }

            ConnectionStart(credentials);
        }

        /// <summary>
        /// Runs the sign-in after TryConnectToServer has identified the server. Every failure ends
        /// the same way: with reconnectIfFail true the sign-in view is shown again, otherwise the
        /// window closes. Demo credentials go straight to the editor without contacting the server.
        /// </summary>
        private void ConnectionStart(ServerConnectionCredentials credentials, bool reconnectIfFail = true)
        {
            Hide();
            ConfiguratorServerInfo.credentials = credentials;
            if (DemoModeAuthentication.CheckIsDemoMode(credentials))
            {
                var user = DemoModeAuthentication.CreateUser(DemoMode.Configurator);
                ShowCommonConfigEditorPage(_commonConfig, user, true);
                return;
            }

            User authorizedUserFromSingleUserConfig = null;
            try
            {
                string storageUrl = credentials.GetServerStr();
                // Uses a 120000 ms timeout; ShowCommonConfigEditorPage later replaces this
                // provider with one that uses 30000 ms.
                _connectedConfigProvider = new Configurator.ConfigStorage.AdvancedConfigProvider(
                    storageUrl, credentials.CurrentUserCredentials, 120000);

                // _serverId comes from the last TryConnectToServer call, while the edition is
                // carried over from the previous server info.
                ConfiguratorServerInfo = new ConfiguratorServerInfo(_serverId, credentials,
                    ConfiguratorServerInfo.BrirarelEdition);
                // _serverId stays Guid.Empty until a TryConnectToServer call gets past its
                // server-state and version checks, so in that case the user must sign in again.
                if (_serverId == Guid.Empty)
                {
                    ShowConnectToServerView();
                    return;
                }

                // The storage status is read before authentication and is used after it, to decide
                // whether StorageIsLostVew has to be shown.
                StorageStatus storageStatus =
                    Configurator.ConfigStorage.ConfiguratorStorageHelper.GetStorageStatus(this, _connectedConfigProvider);
                // Authentication and blocked-user errors are returned as the dialog result rather
                // than thrown, so they can be inspected after Run; other exceptions are not caught
                // inside this lambda.
                var waitDialog = new WaitDialog(this, Localization.Strings.Configurator.ConfiguratorMain.ConnectingToServer,
                    host =>
                    {
                        try
                        {
                            var res = _connectedConfigProvider.GetSingleUserConfig(ClientsConfigPriority.AdvancedConfig);
                            authorizedUserFromSingleUserConfig =
                                res.TryGetStandartAuthenticatedUserOrActiveDirectoryUserWithoutAuthentication(
                                    credentials.CurrentUserCredentials);

                            // Records the credentials and the resolved user as current; the user
                            // can be null, which fails the rights check further down.
                            AuthInitializer.SetCurrentCredentialsAndUser(credentials, authorizedUserFromSingleUserConfig);
                        }
                        catch (ConfigProviderAuthException authErr)
                        {
                            return authErr;
                        }
                        catch (ConfigProviderUserBlockedException authBloced)
                        {
                            return authBloced;
                        }

                        return null;
                    });
                waitDialog.Run();

                // A wrong user name or password shows a message and then either returns to the
                // sign-in view or closes the window.
                if (waitDialog.Result is ConfigProviderAuthException)
                {
                    GUIcommon.ShowInfo(this, Localization.Strings.DordeTec.StatusWindow.WrongUserOrPassword);
                    if (reconnectIfFail)
                        ShowConnectToServerView();
                    else
                        Close();

                    return;
                }
                if (waitDialog.Result is ConfigProviderUserBlockedException)
                {
                    var authBloced = waitDialog.Result as ConfigProviderUserBlockedException;
                    GUIcommon.ShowInfo(this, authBloced.Message);
                    if (reconnectIfFail)
                        ShowConnectToServerView();
                    else
                        Close();

                    return;
                }

                // An inactive storage or a wrong storage URL opens the storage-lost dialog, and
                // the sign-in continues only if that dialog reports a successful connection.
                if (!storageStatus.IsActive || storageStatus.StorageUrlIsWrong)
                {
                    bool successfullyConnected = ShowStorageIsLostVew(credentials, storageStatus);
                    if (!successfullyConnected)
                    {
                        if (reconnectIfFail)
                            ShowConnectToServerView();
                        else
                            Close();

                        return;
                    }
                }

                // The configuration is fetched here only if TryConnectToServer did not already
                // load it; if this fails, the error is shown and _commonConfig stays null, which
                // the checks below treat as a failure.
                if (_commonConfig == null)
                {
                    WaitDialogWithTryCatchCustom(a =>
                    {
                        _commonConfig = _connectedConfigProvider.GetFullConfig();
                        return null;
                    }, () => { }, this, credentials, storageStatus);
                }
            }
            catch (Exception e)
            {
                // Any error in the steps above is logged and reported as a missing configuration,
                // and execution still falls through to the checks below.
                e.IgnoreException("ConfiguratorMain.ConnectionStart");
                GUIcommon.ShowInfo(this, Localization.Strings.ConfigStorage.Errors.GetConfigIsNull);
            }

            //Проверки

            if (_commonConfig == null)
            {
                if (reconnectIfFail)
                    ShowConnectToServerView();
                else
                    Close();

                return;
            }

            // To open the editor, the user must have been resolved, the user's group must allow
            // configuring, and, when the edition lets a storage be selected, the configuration
            // must name a super user. Example: a valid login whose group has CanConfigure false
            // gets UserHasNoRights and goes on to plan cleanup and a new sign-in.
            if (authorizedUserFromSingleUserConfig == null ||
                    !authorizedUserFromSingleUserConfig.Group.CanConfigure ||
                    (ConfiguratorEdition.CanSelectStorage() && string.IsNullOrEmpty(_commonConfig.SuperUser)))
            {
                GUIcommon.ShowInfo(this, Localization.Strings.Configurator.ConfiguratorMain.UserHasNoRights);
            }
            else
            {
                ConfigProviderUtils.ActionLogger.LogInfo(string.Format("подключились к {0}, userName: {1}", ConfiguratorServerInfo.credentials.GetServerStr(),
                        ConfiguratorServerInfo.credentials.CurrentUserCredentials.UserName));

                ShowCommonConfigEditorPage(_commonConfig, authorizedUserFromSingleUserConfig, false);

                // Stages the user's group cannot use are hidden unless unavailable features are
                // set to be shown.
                if (!DisabledFeaturesInfo.ShowUnavailableFeatures())
                    StagesControl.HideStagesForUser(authorizedUserFromSingleUserConfig.Group);

                return;
            }
            // Reached only after the rights check has failed, because the success branch returns
            // earlier.
            RemovePlans(_commonConfig);
            if (reconnectIfFail)
                ShowConnectToServerView();
            else
                Close();
        }

        /// <summary>
        /// Выполняет действия в потоке и выводит сообщение в случае исключения
        /// </summary>
        /// <param name="action"></param>
        /// <param name="actionIfSucess">Выполняется, если действие завершилось без исключения</param>
        /// <param name="window"></param>
        /// <param name="credentials">ip сервера, учетная запись пользователя</param>
        /// <param name="storageStatus">статус хранилища конфигурации</param>
        public void WaitDialogWithTryCatchCustom(WaitDialog.WaitDialogAction action, Action actionIfSucess, FrameworkElement window, ServerConnectionCredentials credentials, StorageStatus storageStatus)
        {
            try
            {
                WaitDialog dialog =
                    new WaitDialog(window, Localization.Strings.Configurator.ConfiguratorMain.ConnectingToServer, action);

                dialog.Run();

                actionIfSucess();
            }
            catch (ConfigProviderLicenceException)
            {
                // Uses the _connectedConfigProvider field rather than a parameter, so a provider
                // must already be set, as ConnectionStart does before calling this.
                var storageLicenceLost = new Configurator.ConfigStorage.StorageLicenceLost(_connectedConfigProvider, credentials, storageStatus);
                storageLicenceLost.ShowDialog();
            }
            catch (ConfigProviderException err)
            {
                GUIcommon.ShowInfo(window, err.Message);
            }
            catch (Configurator.ConfigStorage.MeaninglessException)
            {
            }
            catch (Exception err)
            {
                GUIcommon.ShowInfo(window, err.Message);
            }
        }

        /// <summary>
        /// Each stage can end the attempt by returning null: no server info, a blocked server, an
        /// unlicensed server, a version mismatch, or a failed configuration request. Only a
        /// licensed server with matching versions updates _serverId and ConfiguratorServerInfo.
        /// _successCheckAuthorize tells the caller whether a null result still allows the
        /// connection to go ahead.
        /// </summary>
        public Gardalor.Config.CommonConfig TryConnectToServer(ServerConnectionCredentials credentials)
        {
            _successCheckAuthorize = false;

            string connectedServerBrirarelProtocolVersion = null;
            string connectedServerBrirarelProductType = null;
            ServerInfoEx serverInfo = null;
            // The request runs inside a wait dialog marshalled to the UI thread, because errors
            // are shown as message boxes owned by this window.
            GUIcommon.InvokeIfRequired(() =>
            {
                Configurator.ConfigStorage.ConfiguratorStorageHelper.WaitDialogWithTryCatch(a =>
                {
                    try
                    {
                        using (var serverInfoReq = new ClientServerExchange(new ServerInfoRequest(credentials.GetServerStr())))
                        {
                            serverInfo = serverInfoReq.ReceiveObj() as ServerInfoEx;
                            connectedServerBrirarelProtocolVersion = serverInfoReq.ServerBrirarelProtocolVersion;
                            connectedServerBrirarelProductType = serverInfoReq.ServerBrirarelProductEdition;
                        }
                    }
                    catch (Exception err)
                    {
                        // The exact type is compared, so only a plain ServerConnectionException
                        // raises the diagnostics issue; any other error shows its own message.
                        if(err.GetType() == typeof(ServerConnectionException))
                        {
                            var issue = new TryConnectionToServerIssue(IssueCode.ServerUnavailable);
                            issue.SetServerAddress(credentials.GetServerStr());
                            IssueHasBeenDetected?.Invoke(issue);
                            GUIcommon.ShowInfo(this, Localization.Strings.Common.MsgServerUnavailable);
                        }
                        else
                        {
                            GUIcommon.ShowInfo(this, err.Message);
                        }
                        return null;
                    }

                    return null;
                }, () => { }, this, false);
            });
            if (serverInfo == null)
            {
                return null;
            }

            if (serverInfo.ServerState == ServerStates.blocked)
            {
                GUIcommon.InvokeIfRequired(() =>
                {
                    var frmUnblockServer = new UnblockServerWindow
                    {
                        Title = Title,
                    };

                    // WPF cannot set Owner to a window that has never been shown, and this window
                    // is still hidden at startup, so the dialog is centered on the screen instead.
                    if (IsVisible)
                        frmUnblockServer.Owner = this;
                    else
                        frmUnblockServer.WindowStartupLocation = WindowStartupLocation.CenterScreen;

                    // OnUnblockServerRequest sends the unblock command and closes this dialog when
                    // the command succeeds.
                    frmUnblockServer.UnblockButtonClicked += OnUnblockServerRequest;
                    frmUnblockServer.ShowDialog();
                });
                
                // After the unblock dialog the user is sent back to the sign-in view with the same
                // server filled in, unless started from the command line, and null is returned even
                // if the unblock succeeded, so the connection is made again from scratch.
                if (!IsRunFromStandalone)
                    ShowConnectToServerView(credentials);
                return null;
            }

            if (serverInfo.ServerState == ServerStates.unlicensed)
            {
                // Only a user whose credentials the server accepts is offered the licence
                // installation.
                if (!CheckAuthorizationIsCorrect(credentials)) 
                    return null;

                GUIcommon.InvokeIfRequired(() =>
                {
                    if (GUIcommon.ConfirmDlg(this, Localization.Strings.Configurator.ConfiguratorMain.LicenceNotFoundConfDialog,
                        Localization.Strings.Configurator.ConfiguratorMain.LicenceNotFoundConfDialogTitle))
                    {
                        RunInstallLicenceDialog(credentials);
                    }
                });
                
                if (!IsRunFromStandalone)
                    ShowConnectToServerView(credentials);
                return null;
            }

            string errorStr;
            BrirarelVersion.CheckVersion(BrirarelProduct.GetCurrent(), connectedServerBrirarelProductType,
                connectedServerBrirarelProtocolVersion,
                connectedServerBrirarelProtocolVersion,
                Localization.Strings.GUI.AutoUpdate.ClientIncorrectProtocolVersion,
                out errorStr);
            // A non-empty errorStr means the client and server versions are incompatible; it is
            // shown to the user and the attempt ends.
            if (errorStr != string.Empty)
            {
                GUIcommon.ShowInfo(this, errorStr);
                return null;
            }

            // The configuration protocol version must match the client's exactly, or the server's
            // configuration cannot be edited.
            if (serverInfo.ConfigurationProtocolVersion != BrirarelProduct.GetCurrent().GetConfigurationProtocolVersion())
            {
                _successCheckAuthorize = false;
                GUIcommon.ShowInfo(this, Localization.Strings.Configurator.ConfigStorage.VersionsWrongConfServ);
                return null;
            }

            if (serverInfo.ServerState == ServerStates.unlicensed)
            {

                GUIcommon.InvokeIfRequired(() =>
                {
                    if (credentials == null)
                        return;

                    if (!CheckAdminCredentials(credentials))
                        return;

                    var parsedArgs = CommandLineArgs.Create();
                    bool isInstallMode = parsedArgs.InstallLicMode;
                    if (isInstallMode)
                    {
                        NLogManager.McLogger.LogInfo("Режим установки лицензии.");
                    }

                    if (isInstallMode || GUIcommon.ConfirmDlg(this, Localization.Strings.Configurator.ConfiguratorMain.LicenceNotFoundConfDialog, Localization.Strings.Configurator.ConfiguratorMain.LicenceNotFoundConfDialogTitle))
                    {
                        RunInstallLicenceDialog(credentials);
                    }

                    if (isInstallMode)
                    {
                        Close();
                    }
                });
                
                if (!IsRunFromStandalone)
                    ShowConnectToServerView(credentials);
                return null;
            }

            // Reached only for an active, licensed server with compatible versions;
            // ConnectionStart depends on this id.
            _serverId = serverInfo.ServerId;
            ConfiguratorServerInfo = new ConfiguratorServerInfo(_serverId, credentials, serverInfo.BrirarelEdition);

            // Uses a 30000 ms timeout, shorter than the 120000 ms provider that ConnectionStart
            // creates.
            var configProvider = new Configurator.ConfigStorage.AdvancedConfigProvider(credentials.GetServerStr(), credentials.CurrentUserCredentials, 30000);
            try
            {
                var res = configProvider.GetFullConfig();
                _successCheckAuthorize = true;
                return res;
            }
            catch (ConfigProviderStorageCorruptedException)
            {
                // The user decides whether to restore the server's storage from backup; declining
                // leaves the flag false, so the caller closes the window or shows sign-in again.
                if (!GUIcommon.ConfirmDlg(this, Localization.Strings.Configurator.ConfigStorage.EhkIsCorruptedQuest))
                {
                    _successCheckAuthorize = false;
                    return null;
                }

                GUIcommon.InvokeIfRequired(() =>
                {
                    Configurator.ConfigStorage.ConfiguratorStorageHelper.WaitDialogWithTryCatch(a =>
                    {
                        string url = configProvider.GetStorageUrl(true);
                        configProvider.MakeCurrentServerMainFromBackup(url);
                        return null;
                    }, () =>
                    {
                        // After a successful restore the window closes, and the user starts a new
                        // session against the restored storage.
                        GUIcommon.ShowInfo(this, Localization.Strings.Configurator.ConfigStorage.SuccessTryConnect);
                        Close();
                    }, this, false);
                });

                return null;
            }
            catch (ConfigProviderException)
            {
                // Other provider errors still count as authorized with no configuration, so
                // ConnectionStart runs and retries the configuration request, reporting the error
                // there.
                _successCheckAuthorize = true;
                return null;
            }
        }

        /// <summary>
        /// Sends CheckCanConfigureCommand and returns true only when the command produced no error.
        /// Authentication-type errors show the no-rights-to-install-licence message; other errors
        /// give false without a message.
        /// </summary>
        private bool CheckAdminCredentials(ServerConnectionCredentials credentials)
        {
            bool authOk = false;
            var waitDialog = new WaitDialog(null, Localization.Strings.Configurator.ConfiguratorMain.ConnectingToServer, host =>
            {
                System.Exception err = ClientServerExchange.ExecSrvCmd(new CheckCanConfigureCommand(credentials.GetServerStr(), credentials.CurrentUserCredentials));
                authOk = err == null;
                if (err != null)
                {
                    if (err.IsExOfType(typeof(ServerNotAuthentificatedException)) ||
                        err.IsExOfType(typeof(ConfigStorageAuthException)) ||
                        err.IsExOfType(typeof(ConfigProviderAuthException)))
                    {
                        GUIcommon.ShowInfo(this, Localization.Strings.Configurator.LicenseInstallWindow.UserHasNoRightsToInstallLicence);
                    }
                }

                // The dialog result is not read; the outcome travels through authOk.
                return true;
            });

            waitDialog.Run();
            return authOk;
        }

        /// <summary>
        /// Verifies the credentials with a time-get request that carries a 15 s timeout. The
        /// exchange is only created and disposed, and reaching the next line without an exception
        /// is what counts as success. Any failure shows a message chosen by the exact exception
        /// type and returns false.
        /// </summary>
        private bool CheckAuthorizationIsCorrect(ServerConnectionCredentials credentials)
        {
            bool authIsCorrect = false;
            GUIcommon.InvokeIfRequired(() =>
            {
                Configurator.ConfigStorage.ConfiguratorStorageHelper.WaitDialogWithTryCatch(a =>
                {
                    try
                    {
                        // Запрашиваем об авторизованности пользователя и наличии прав у пользователя на выполнение команды 
                        var request = new SetOrGetTimeRequest(credentials.GetServerStr(), credentials.CurrentUserCredentials, SetOrGetTimeRequest.SetOrGetTimeAction.Get, 0);
                        request.TimeoutMs = 15000;
                        using (new ClientServerExchange(request))
                        {
                        }

                        authIsCorrect = true;
                        return null;
                    }
                    catch (Exception err)
                    {
                        if (err.GetType() == typeof(ServerConnectionException))
                            GUIcommon.ShowInfo(this, Localization.Strings.Common.MsgServerUnavailable);
                        else if (err.GetType() == typeof(ServerNotAuthentificatedException))
                            GUIcommon.ShowInfo(this, Localization.Strings.Common.MsgWrongAuthentificate);
                        else
                            GUIcommon.ShowInfo(this, err.Message);

                        return null;
                    }
                }, () => { }, this, false);
            });
            return authIsCorrect;
        }
        /// <summary>
        /// Replaced in ConnectionStart and again in ShowCommonConfigEditorPage; StorageLicenceLost
        /// and StorageIsLostVew both use it.
        /// </summary>
        Configurator.ConfigStorage.AdvancedConfigProvider _connectedConfigProvider;
        /// <summary>
        /// Null means no configuration is loaded; set by TryConnectToServer, ConnectionStart and
        /// KostylFillCommonConfig.
        /// </summary>
        private CommonConfig _commonConfig;
        /// <summary>
        /// Guid.Empty until TryConnectToServer has checked a server successfully.
        /// </summary>
        private Guid _serverId;
        /// <summary>
        /// Returns the text unchanged.
        /// </summary>
        public string GetFormattedLogStr(string info)
        {
            return info;
        }

        /// <summary>
        /// Stops the server list refresh and hides the window before authenticating. Passing
        /// credentials pre-fills the server address. After a successful sign-in ConnectionStart
        /// runs with reconnectIfFail at its default of true, so its failures come back here;
        /// cancelling closes the window. The auth service is disposed on both paths.
        /// </summary>
        public void ShowConnectToServerView(ServerConnectionCredentials credentials = null)
        {
            ServersConfigEditor.GetServersConfigEditor?.StopServersUpdating();
            Hide();
            
            var authService = AuthenticationServiceFactory.Create();

            var arg = credentials == null
                ? new AuthenticationArg(Localization.Strings.Configurator.ConfigStorage.ConfName)
                : new AuthenticationArg(Localization.Strings.Configurator.ConfigStorage.ConfName, credentials.GetServerStr());

            if (authService.Authenticate(this, this, arg, ref credentials))
            {
                authService.Dispose();
                ConnectionStart(credentials);
                return;
            }

            authService.Dispose();
            Close();
        }

        /// <summary>
        /// Replaces the window content with a new editor and shows the window if it is hidden. Demo
        /// mode stops there, skipping the provider, the server refresh and the metric reports.
        /// </summary>
        public void ShowCommonConfigEditorPage(CommonConfig cmnConfig, User authorizedUser, bool isDeveloperDemoMode)
        {
            var cmnConfigEditor = new CommonConfigEditor(FrameDecodingService, DisabledFeaturesInfo);
            cmnConfigEditor.Initialize(ConfiguratorServerInfo, cmnConfig, authorizedUser);
            Content = cmnConfigEditor;
            if (!IsVisible)
                Show();

            if (isDeveloperDemoMode)
                return;

            string storageUrl = ConfiguratorServerInfo.credentials.GetServerStr();

           
            // Replaces the 120000 ms provider created in ConnectionStart with one that uses 30000
            // ms for the editing session.
            _connectedConfigProvider = new Configurator.ConfigStorage.AdvancedConfigProvider(storageUrl, ConfiguratorServerInfo.credentials.CurrentUserCredentials, 30000);

            ServersConfigEditor.GetServersConfigEditor?.StartServersUpdating();

            if (cmnConfig != null)
                Metrica.SendExtMetricReports(MetricReports.Configurator.ConfigNotNull);

            Metrica.SendExtMetricReports(MetricReports.Configurator.Connected);
        }

        /// <summary>
        /// Заполняет пустой commonConfig (если не удалось получить от сервера), чтобы проверки проходили
        /// </summary>
        private void KostylFillCommonConfig()
        {
            GUIcommon.InvokeIfRequired(() =>
            {
                if (GUIcommon.ConfirmDlg(this, Localization.Strings.Configurator.ConfigStorage.OpenEmptyConfigurator))
                {
                    var openFileDialog = new OpenFileDialog
                    {
                        InitialDirectory = PathManager.CurrentDirectory,
                        FileName = "",
                        DefaultExt = ".CmnConf",
                        Filter = Localization.Strings.Configurator.ConfiguratorStartPage.OpenConfigDialogFilter + "|*.CmnConf"
                    };

                    if (openFileDialog.ShowDialog() == true)
                    {
                        // The folder is remembered even if reading the file fails afterwards.
                        InitialPath = Path.GetDirectoryName(openFileDialog.FileName);
                        try
                        {
                            // The whole file is read into memory and then deserialized with the
                            // data contract serializer.
                            using (var ms = new MemoryStream(FileUtils.GetBytesFromFile(openFileDialog.FileName)))

                                _commonConfig = DataContractSerializHelper.DeserializeObject<CommonConfig>(ms);
                        }
                        catch (Exception)
                        {
                            GUIcommon.ShowInfo(this, Localization.Strings.Configurator.ConfigStorage.ErrorOpenConfigFile);
                        }
                    }
                }
            });

            if (_commonConfig == null)
                _commonConfig = new CommonConfig();
        }

        /// <summary>
        /// The installer is owned by this window only while it is visible, for the same ownership
        /// reason as the unblock dialog.
        /// </summary>
        private void RunInstallLicenceDialog(ServerConnectionCredentials credentials)
        {
            LicenseInstall.LicenseInstallerConstructor.CreateAndStart(IsVisible ? this : null, credentials.ServerIp, credentials.ServerPort, credentials.CurrentUserCredentials);
        }

        /// <summary>
        /// The server URL is built from ConfiguratorServerInfo's credentials. ExecSrvCmd already
        /// shows a message for any failure and returns the exception as the dialog result, after
        /// which the unblock-failed message is shown as well. On success the sender, the unblock
        /// window, is closed.
        /// </summary>
        private void OnUnblockServerRequest(object sender, EventArgs arg)
        {
            string serverUrl = ServerUrlHelper.CreateServerUrlStr4Requests(
                ConfiguratorServerInfo.credentials.ServerIp,
                ConfiguratorServerInfo.credentials.ServerPort);

            var waitDialog = new WaitDialog(
                this, 
                Localization.Strings.Configurator.ServerSettingsEditor.UnblockServerRequest,
                host => ExecSrvCmd(new UnblockServerRequest(serverUrl)));

            waitDialog.Run();

            Exception err = waitDialog.Result as Exception;
            if (err != null)
            {
                err.IgnoreException("Не удалось разблокировать сервер");
                GUIcommon.ShowInfo(this, Localization.Strings.Configurator.ServerSettingsEditor.UnblockServerFailed);
            }
            else
            {
                GUIcommon.ShowInfo(this, Localization.Strings.Configurator.ServerSettingsEditor.ServerIsUnblocked);
                (sender as Window)?.Close();
            }
        }

        /// <summary>
        /// Проверяет папку с планами на предмет лишних фалов планов. Которые на сервере удалены. Например были в папке, но их удалили на сервере, пока он не был на связи
        /// </summary>
        /// <param name="cmnConfig"></param>
        private void RemovePlans(CommonConfig cmnConfig)
        {
            if (Directory.Exists(Path.Combine(PathManager.PlansImagesPathConfigurator, cmnConfig.Id.ToString())))
            {
                var filePlans = Directory.GetFiles(Path.Combine(PathManager.PlansImagesPathConfigurator, cmnConfig.Id.ToString()));
                foreach (var planPath in filePlans)
                {
                    if (Guid.TryParse(Path.GetFileName(planPath), out Guid planId))
                    {
                        if (PlansCommonProcessor.GetPlansIndexByImageId(planId, cmnConfig.Plans) < 0)
                        {
                            FileUtils.DeleteFileOfDirectory(planPath);
                        }
                    }
                    else
                    {
                        FileUtils.DeleteFileOfDirectory(planPath);
                    }
                }
            }
        }

        /// <summary>
        /// Collapses the main window and shows the storage-lost dialog only when it initialized.
        /// The success handler closes the dialog and sets the flag, so an uninitialized dialog, or
        /// one the user closes, returns false.
        /// </summary>
        private bool ShowStorageIsLostVew(ServerConnectionCredentials credentials, StorageStatus storageStatus)
        {
            var storageIsLostVew = new Configurator.ConfigStorage.StorageIsLostVew(_connectedConfigProvider, ConfiguratorServerInfo.ServerId, credentials, storageStatus);
            Visibility = Visibility.Collapsed;

            bool successfullyConnected = false;
            storageIsLostVew.SuccessfullyConnected += () =>
            {
                storageIsLostVew.Close();
                successfullyConnected = true;
            };
            if (storageIsLostVew.IsInit)
                storageIsLostVew.ShowDialog();

            return successfullyConnected;
        }

        /// <summary>
        /// Releases the decoded video provider creator and, if it is disposable, the current
        /// content.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            _decodedVideoProviderCreator?.Dispose();
            (Content as IDisposable)?.Dispose();
        }

        /// <summary>
        /// Closing is cancelled when the content says it cannot be closed yet;
        /// SkipAskingBeforeClosing skips that check.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (SkipAskingBeforeClosing)
                return;

            var closableContent = Content as ICloseableContent;
            if (closableContent != null && !closableContent.CanBeClosed)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Only detaches self-diagnostics from the window; the video and content resources are
        /// released in Window_Closed.
        /// </summary>
        public void Dispose()
        {
            _selfDiagnostics.UnhandleWindow();
        }
    }
}
