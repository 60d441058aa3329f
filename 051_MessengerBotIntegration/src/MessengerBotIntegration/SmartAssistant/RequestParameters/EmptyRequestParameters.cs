namespace MessengerBotIntegration.SmartAssistant.RequestParameters
{
    /// <summary>The parameters of a request that takes none.</summary>
    public class EmptyRequestParameters
    {
    }
}
