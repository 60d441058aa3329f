using System.Configuration;

namespace Gardalor
{
    /// <summary>
    /// Where the server finds the assistant service: the "SmartAssistantServiceUrl" setting; empty for
    /// the service's default address.
    /// </summary>
    public class DebugSmartAssistantParams
    {
        public string WebServiceAddress { get; set; } = ConfigurationManager.AppSettings["SmartAssistantServiceUrl"] ?? string.Empty;
    }
}
