/*
 * Reconnects asynchronously with given credentials, or closes.
 */
using System.Threading.Tasks;

namespace Configurator.Common
{
    interface IConfiguratorSwitch
    {
        Task ReConnectAsync(ServerCredentials credentials, bool needGetNewCredentials);

        void Close();
    }
}
