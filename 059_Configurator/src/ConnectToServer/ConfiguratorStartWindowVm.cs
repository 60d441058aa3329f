using System;
using System.Linq;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.GUI.Authentication;
using Gardalor.SelfDiagnostics.Handler;
using Configurator.Common;
using Configurator.MainMenu;
using Configurator.TabApplying;
using GUISDK;
using GUISDK.Helpers;
using Localization.Strings.Configurator;
using ConfiguratorMain = Localization.Strings.Configurator.ConfiguratorMain;

namespace Configurator.ConnectToServer
{
    /// <summary>
    /// The configurator's sign-in: takes the server and credentials from the command line or the
    /// sign-in dialog, connects to the server and to its config storage, fixes or tells what stands in
    /// the way (and asks again), and hands the received config on through ConnectWasSuccess. It also
    /// reconnects (to another server) and closes the configurator for the editor.
    /// </summary>
    internal class ConfiguratorStartWindowVm : BaseViewModel, IConfiguratorSwitch
    {
        private readonly IServerAndStorageProblemsResolver _problemsResolver;
        private readonly IUserInteractiveService _userInteractiveService;
        private readonly IAuthentificationGetter _authentificationGetter;
        private readonly IAsyncServerConnector _asyncServerConnector;
        private readonly AuthHistoryController _authHistoryController;
        private readonly IWaitDialog _waitDialog;
        private readonly ServerSslCertificateAcceptWindowPresenter _sslCertificateAcceptWindowPresenter;

        public ConfiguratorStartWindowVm(IServerAndStorageProblemsResolver problemsResolver, IUserInteractiveService userInteractiveService,
            IAuthentificationGetter authentificationGetter, IAsyncServerConnector asyncServerConnector, IServerConnector serverConnector,
            IssueRaiser issueRaiser, AuthHistoryController authHistoryController, IWaitDialog waitDialog,
            ServerSslCertificateAcceptWindowPresenter sslCertificateAcceptWindowPresenter)
        {
            _problemsResolver = problemsResolver;
            _userInteractiveService = userInteractiveService;
            _authentificationGetter = authentificationGetter;
            _asyncServerConnector = asyncServerConnector;
            _authHistoryController = authHistoryController;
            _waitDialog = waitDialog;
            _sslCertificateAcceptWindowPresenter = sslCertificateAcceptWindowPresenter;
            issueRaiser.IssuesRaised += issues => _userInteractiveService.ShowInfo(string.Join("\n", issues.Select(issue => issue.Description)));
        }

        public event Action<StartedConnectionParams> ConnectWasSuccess;

        /// <summary>True: the main window is to be shown; false: hidden (while signing in again).</summary>
        public event Action<bool> IsActiveChanged;

        public event Action NeedClose;

        public IChannelsTestingStatusStorage ChannelsTestingStatusStorage { get; } = new ChannelsTestingStatusStorage();

        /// <summary>The server, user and password of the command line (-server, -port, -user, -password) sign in at once; else the dialog asks.</summary>
        public Task ConstructAsync(CommandLineArgs commandLineArgs)
        {
            ServerCredentials credentials = null;
            if (!string.IsNullOrEmpty(commandLineArgs?.Server) && !string.IsNullOrEmpty(commandLineArgs.User))
            {
                string url = commandLineArgs.ServerPort > 0 ? ConfigProviderEnvelopes.ConstructAddress(commandLineArgs.Server, commandLineArgs.ServerPort) : commandLineArgs.Server;
                credentials = new ServerCredentials(url, AuthInfo.CreateFromStrings(commandLineArgs.User, MD5Helper.MD5HashWithCheckEmpty(commandLineArgs.Password)));
            }
            return ReConnectAsync(credentials, credentials == null);
        }

        public async Task ReConnectAsync(ServerCredentials credentials, bool needGetNewCredentials)
        {
            if (needGetNewCredentials || credentials == null)
            {
                IsActiveChanged?.Invoke(false);
                credentials = AskCredentials(credentials);
            }
            while (credentials != null)
            {
                bool? connected = await TryConnectAsync(credentials);
                if (connected == true)
                {
                    return;
                }
                if (connected == false)
                {
                    credentials = AskCredentials(credentials);
                }
            }
        }

        public void Close()
        {
            NeedClose?.Invoke();
        }

        private ServerCredentials AskCredentials(ServerCredentials credentials)
        {
            ServerCredentials entered = _authentificationGetter.TryGetCredentials(credentials, _authHistoryController);
            if (entered == null)
            {
                Close();
            }
            return entered;
        }

        /// <summary>True: connected; null: a problem was fixed, the same credentials are tried again; false: other credentials are needed.</summary>
        private async Task<bool?> TryConnectAsync(ServerCredentials credentials)
        {
            _waitDialog.ShowAndRun(1, ConfiguratorMain.Connecting);
            try
            {
                ServerConnectionParams server = await _asyncServerConnector.GetServerConnectionParamsAsync(credentials);
                if (server.Status != ServerConnectionStatus.Success)
                {
                    return await ResolveServerProblemAsync(credentials, server);
                }
                StorageConnectionParams storage = await _asyncServerConnector.TryConnectToStorageAsync(credentials);
                if (storage.Status != StorageConnectionStatus.Success)
                {
                    return ResolveStorageProblem(credentials, server, storage);
                }
                _authentificationGetter.SaveLastCredentials(_authHistoryController);
                var configCopyHolder = new CommonConfigCopyHolder();
                configCopyHolder.UpdateCommonConfigAsync(storage.Config);
                _waitDialog.Close();
                ConnectWasSuccess?.Invoke(new StartedConnectionParams(server.ServerInfo.ServerId, credentials, storage.Config, configCopyHolder, storage.StorageId));
                IsActiveChanged?.Invoke(true);
                return true;
            }
            finally
            {
                _waitDialog.Close();
            }
        }

        private async Task<bool?> ResolveServerProblemAsync(ServerCredentials credentials, ServerConnectionParams server)
        {
            _waitDialog.Close();
            switch (server.Status)
            {
                case ServerConnectionStatus.UntrustedSslCertificate:
                    return _sslCertificateAcceptWindowPresenter.TryAcceptCertificate() ? (bool?)null : false;
                case ServerConnectionStatus.BlockedServer:
                    return await _problemsResolver.TryUnblockServerAsync(credentials) ? (bool?)null : false;
                case ServerConnectionStatus.ConfigurationWrongVersion:
                case ServerConnectionStatus.DifferentProductTypes:
                    _problemsResolver.TryUpdateServers(credentials, null, server.IsServerVersionLessConfiguratorVersion);
                    return false;
                case ServerConnectionStatus.IncorrectLicence:
                    return _problemsResolver.TryInstallLicense(credentials, _userInteractiveService) == LicenseInstallationStatus.Succeeded ? (bool?)null : false;
                case ServerConnectionStatus.WrongUserNameOrPassword:
                    _userInteractiveService.ShowInfo(ConfiguratorMain.WrongUserNameOrPassword);
                    return false;
                default:
                    _userInteractiveService.ShowInfo(string.Format(ConfiguratorMain.ServerConnectionError, credentials.ServerUrl));
                    return false;
            }
        }

        private bool? ResolveStorageProblem(ServerCredentials credentials, ServerConnectionParams server, StorageConnectionParams storage)
        {
            _waitDialog.Close();
            var secServer = new SecServer { Id = server.ServerInfo.ServerId, Ip = credentials.Host, Port = credentials.Port };
            switch (storage.Status)
            {
                case StorageConnectionStatus.StorageIsLost:
                    return _problemsResolver.TryFixStorageIsLostProblem(secServer, credentials, storage.StorageStatus, secServer.Id, _authHistoryController, _userInteractiveService)
                        ? (bool?)null : false;
                case StorageConnectionStatus.StorageIncorrectLicence:
                    return _problemsResolver.TryFixStorageWithoutLicenceProblem(secServer, credentials, storage.StorageStatus, _authHistoryController, _userInteractiveService)
                        ? (bool?)null : false;
                case StorageConnectionStatus.WrongUserOrPassword:
                    _userInteractiveService.ShowInfo(ConfiguratorMain.WrongUserNameOrPassword);
                    return false;
                case StorageConnectionStatus.NoAccessToConfigure:
                    _userInteractiveService.ShowInfo(ConfiguratorMain.NoAccessToConfigure);
                    return false;
                default:
                    _userInteractiveService.ShowInfo(string.Format(ConfiguratorMain.StorageConnectionError, credentials.ServerUrl));
                    return false;
            }
        }
    }
}
