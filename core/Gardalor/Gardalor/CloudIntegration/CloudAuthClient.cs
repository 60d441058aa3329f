using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Gardalor.CloudIntegration.DataTransferObjects;
using Newtonsoft.Json;

namespace Gardalor.CloudIntegration
{
    /// <summary>
    /// Signs a cloud account in at the cloud service: POST {service}/api/users/connection-information
    /// with the credentials as JSON; the answer says which systems and which main server the account
    /// reaches. A service that can't be reached throws ConnectionInfoException.
    /// </summary>
    public class CloudAuthClient
    {
        public const string ConnectionInformationPath = "/api/users/connection-information";
        private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        private readonly Func<string> _getServiceUrl;

        public CloudAuthClient()
            : this(CloudServiceSettings.GetServiceUrl)
        {
        }

        public CloudAuthClient(Func<string> getServiceUrl)
        {
            _getServiceUrl = getServiceUrl;
        }

        public async Task<CloudResponse<CloudUserConnectionInformation>> GetUserConnectionInformation(CloudAccountCredentials credentials)
        {
            string serviceUrl = _getServiceUrl();
            if (string.IsNullOrEmpty(serviceUrl))
            {
                throw new ConnectionInfoException("No cloud service is set (CloudServiceUrl)");
            }
            var content = new StringContent(JsonConvert.SerializeObject(credentials), Encoding.UTF8, "application/json");
            HttpResponseMessage response;
            try
            {
                response = await Client.PostAsync(serviceUrl.TrimEnd('/') + ConnectionInformationPath, content);
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException)
            {
                throw new ConnectionInfoException("The cloud service " + serviceUrl + " is not reachable: " + ex.Message);
            }
            using (response)
            {
                string body = await response.Content.ReadAsStringAsync();
                var data = response.IsSuccessStatusCode ? JsonConvert.DeserializeObject<CloudUserConnectionInformation>(body) : null;
                return new CloudResponse<CloudUserConnectionInformation>(response.StatusCode, body, data);
            }
        }
    }
}
