using System.Threading;
using System.Threading.Tasks;
using Gardalor.CloudIntegration;

namespace Configurator.TabServers.CloudConnection
{
    /// <summary>Connects the edited system to a cloud account and tells whether it is connected.</summary>
    public interface ICloudSystemConnector
    {
        Task<ConnectionStatus> ConnectAsync(CloudAccountCredentials cloudAccountCredentials, CancellationToken token);

        Task<ConnectionStatus> GetConnectionStatusAsync(CloudAccountCredentials accountCredentials);

        void Disconnect();
    }
}
