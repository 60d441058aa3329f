using System.Threading;
using System.Threading.Tasks;
using Gardalor.CloudIntegration;
using Gardalor.CloudIntegration.DataTransferObjects;

namespace Configurator
{
    /// <summary>The cloud service's calls about the edited system.</summary>
    public interface ICloudServiceClient
    {
        /// <summary>Connects the system to the account; the answer holds the system's cloud id.</summary>
        Task<CloudResponse<SystemInformation>> ConnectSystemAsync(CloudAccountCredentials credentials, CancellationToken token);

        /// <summary>The system connected to the account, as the cloud knows it.</summary>
        Task<CloudResponse<SystemInformation>> GetSystemInformationAsync(CloudAccountCredentials credentials);
    }
}
