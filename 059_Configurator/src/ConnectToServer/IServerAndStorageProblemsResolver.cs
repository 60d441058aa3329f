/*
 * Recovery steps used while connecting to a server and its storage. They cover updating servers,
 * unblocking one, repairing lost storage or storage without a licence, and installing a licence.
 * TryUpdateServers returns nothing. The fix and unblock methods report success as bool, and
 * installation returns a LicenseInstallationStatus.
 */
using System;
using System.Threading.Tasks;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.GUI.Authentication;
using Configurator.Common;
using GUISDK;

namespace Configurator.ConnectToServer
{
    interface IServerAndStorageProblemsResolver
    {
        /// <summary>
        /// The version flag is a nullable bool, so it can be true, false or null.
        /// </summary>
        void TryUpdateServers(ServerCredentials credentials, StorageConnectionParams storageConnectionParams, bool? isServerVersionLessConfiguratorVersion);

        Task<bool> TryUnblockServerAsync(ServerCredentials credentials);

        bool TryFixStorageIsLostProblem(SecServer server, ServerCredentials credentials, StorageStatus storageStatus, Guid serverId, AuthHistoryController authHistoryController, IUserInteractiveService userInteractiveService);

        bool TryFixStorageWithoutLicenceProblem(SecServer server, ServerCredentials credentials, StorageStatus storageStatus, AuthHistoryController authHistoryController, IUserInteractiveService userInteractiveService);

        LicenseInstallationStatus TryInstallLicense(ServerCredentials credentials, IUserInteractiveService userInteractiveService);
    }
}
