/*
 * Synchronous server queries made with credentials: server info, storage status and id, the full
 * config, promoting the current server from backup, and a credentials check.
 */
using System;
using System.Threading.Tasks;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;

namespace Configurator.Common
{
    interface IServerConnector
    {
        /// <summary>
        /// Besides the info, returns the protocol version and product type through out parameters.
        /// </summary>
        ServerInfoEx TryGetServerInfo(ServerCredentials credentials, out string protocolVersion, out string productType);

        /// <summary>
        /// Same query addressed by server URLs instead of credentials.
        /// </summary>
        ServerInfoEx TryGetServerInfo(ServerUrls serverUrls, out string protocolVersion, out string productType);

        StorageStatus GetStorageStatus(ServerCredentials credentials);

        Guid GetStorageId(ServerCredentials credentials);

        CommonConfig GetFullConfig(ServerCredentials credentials);

        Task MakeCurrentServerMainFromBackupAsync(ServerCredentials credentials);

        bool IsAuthInfoNonCorrect(ServerCredentials credentials);
    }
}
