/*
 * Asynchronously gets server connection parameters and tries a storage connection for given
 * credentials.
 */
using System.Threading.Tasks;

namespace Configurator.ConnectToServer
{
    interface IAsyncServerConnector
    {
        Task<ServerConnectionParams> GetServerConnectionParamsAsync(ServerCredentials credentials);

        Task<StorageConnectionParams> TryConnectToStorageAsync(ServerCredentials credentials);
    }
}
