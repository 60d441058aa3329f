using Gardalor.CloudIntegration;

namespace Configurator
{
    /// <summary>The cloud service's address from the program's settings (CloudServiceSettings).</summary>
    public class CloudUrlHolder : ICloudUrlHolder
    {
        public string CloudServerUrl => CloudServiceSettings.GetServiceUrl();

        public string CloudUrl => CloudServiceSettings.GetServiceUrl();
    }
}
