using System;
using System.Threading.Tasks;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.GUI.Authentication;
using Configurator.Common;
using Configurator.LicenseInstall;
using GUISDK;
using Localization.Strings.Configurator;

namespace Configurator.ConnectToServer
{
    /// <summary>
    /// What the sign-in does when the server or its config storage can't be used as it is: a blocked
    /// server is unblocked when the user agrees, a lost storage is looked for in its dialog, a storage or
    /// server without a licence goes to the licence dialogs; another version is told to the user, who
    /// fixes it with the servers' tools.
    /// </summary>
    internal class ServerAndStorageProblemsResolver : IServerAndStorageProblemsResolver
    {
        private readonly IUserInteractiveService _userInteractiveService;

        public ServerAndStorageProblemsResolver(IUserInteractiveService userInteractiveService)
        {
            _userInteractiveService = userInteractiveService;
        }

        public void TryUpdateServers(ServerCredentials credentials, StorageConnectionParams storageConnectionParams, bool? isServerVersionLessConfiguratorVersion)
        {
            _userInteractiveService.ShowInfo(string.Format(isServerVersionLessConfiguratorVersion == false
                ? ConfiguratorMain.ServerIsNewerThanConfigurator
                : ConfiguratorMain.ServerNeedsUpdate, credentials.ServerUrl));
        }

        public Task<bool> TryUnblockServerAsync(ServerCredentials credentials)
        {
            if (!_userInteractiveService.GetUserConfirmation(string.Format(ConfiguratorMain.UnblockServerQuestion, credentials.ServerUrl)))
            {
                return Task.FromResult(false);
            }
            return Task.Run(() =>
            {
                Exception error = ArchiveConnection.SendRequest(new UnblockServerRequest(new ServerUrls(credentials.ServerUrl)));
                if (error != null)
                {
                    Logger.LogError(error, "The server could not be unblocked");
                }
                return error == null;
            });
        }

        public bool TryFixStorageIsLostProblem(SecServer server, ServerCredentials credentials, StorageStatus storageStatus, Guid serverId,
            AuthHistoryController authHistoryController, IUserInteractiveService userInteractiveService)
        {
            var provider = new AdvancedConfigProvider(new ServerUrls(credentials.ServerUrl), credentials.AuthInfo);
            var view = new StorageIsLostView(provider, serverId, credentials, storageStatus, authHistoryController, userInteractiveService);
            if (!view.IsInit)
            {
                return false;
            }
            bool connected = false;
            view.SuccessfullyConnected += () => connected = true;
            view.ShowDialog();
            return connected;
        }

        public bool TryFixStorageWithoutLicenceProblem(SecServer server, ServerCredentials credentials, StorageStatus storageStatus,
            AuthHistoryController authHistoryController, IUserInteractiveService userInteractiveService)
        {
            var provider = new AdvancedConfigProvider(new ServerUrls(credentials.ServerUrl), credentials.AuthInfo);
            var view = new StorageLicenceLost(provider, credentials, storageStatus, authHistoryController, userInteractiveService);
            if (!view.IsInit)
            {
                return false;
            }
            bool connected = false;
            view.SuccessfullyConnected += () => connected = true;
            view.ShowDialog();
            return connected;
        }

        public LicenseInstallationStatus TryInstallLicense(ServerCredentials credentials, IUserInteractiveService userInteractiveService)
        {
            return LicenseInstallerConstructor.CreateAndStart(new ServerUrls(credentials.ServerUrl), credentials.AuthInfo, credentials.NetworkProtocol) == LicenseInstallResults.Ok
                ? LicenseInstallationStatus.Succeeded
                : LicenseInstallationStatus.Cancelled;
        }
    }
}
