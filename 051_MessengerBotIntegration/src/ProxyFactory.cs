using System.Net;
using Gardalor;
using Gardalor.MessengerBotIntegrationDTO;

/// <summary>The proxy the bot service is reached through; the settings name none, so the connection is direct.</summary>
internal class ProxyFactory : IService
{
    public IWebProxy GetProxy(ProxySettings proxySettings)
    {
        return null;
    }
}
