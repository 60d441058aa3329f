namespace Gardalor.MessengerBotIntegrationDTO
{
    /// <summary>The proxy the bot service is reached through; kept with the bot service settings.</summary>
    public class ProxySettings
    {
    }
}
