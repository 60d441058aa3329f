using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Gardalor.CloudIntegration;
using Gardalor.CloudIntegration.DataTransferObjects;
using Newtonsoft.Json;

namespace Configurator
{
    /// <summary>
    /// Talks to the cloud service at CloudServiceSettings' address: POST {service}/api/systems/connect
    /// and POST {service}/api/systems/information, each with the account's credentials as JSON.
    /// </summary>
    public class CloudServiceClient : CloudServiceBase, ICloudServiceClient
    {
        public const string ConnectSystemPath = "/api/systems/connect";
        public const string SystemInformationPath = "/api/systems/information";
        private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        public Task<CloudResponse<SystemInformation>> ConnectSystemAsync(CloudAccountCredentials credentials, CancellationToken token)
        {
            return PostAsync(ConnectSystemPath, credentials, token);
        }

        public Task<CloudResponse<SystemInformation>> GetSystemInformationAsync(CloudAccountCredentials credentials)
        {
            return PostAsync(SystemInformationPath, credentials, CancellationToken.None);
        }

        private static async Task<CloudResponse<SystemInformation>> PostAsync(string path, CloudAccountCredentials credentials, CancellationToken token)
        {
            var serviceUrl = CloudServiceSettings.GetServiceUrl();
            if (string.IsNullOrEmpty(serviceUrl))
            {
                throw new ConnectionInfoException("No cloud service is set (CloudServiceUrl)");
            }
            var content = new StringContent(JsonConvert.SerializeObject(credentials), Encoding.UTF8, "application/json");
            using (var response = await Client.PostAsync(serviceUrl.TrimEnd('/') + path, content, token))
            {
                var body = await response.Content.ReadAsStringAsync();
                var data = response.IsSuccessStatusCode ? JsonConvert.DeserializeObject<SystemInformation>(body) : null;
                return new CloudResponse<SystemInformation>(response.StatusCode, body, data);
            }
        }
    }
}
