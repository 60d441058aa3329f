namespace MessengerBotIntegration.SmartAssistant
{
    /// <summary>The assistant service's hub methods the server calls.</summary>
    public enum SmartAssistantMethod
    {
        PostServerResponse,
        PostNotifyPerson,
        UpdateConfigs,
        UpdateServerCapabilities
    }
}
