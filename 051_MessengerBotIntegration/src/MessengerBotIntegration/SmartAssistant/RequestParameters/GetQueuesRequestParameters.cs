namespace MessengerBotIntegration.SmartAssistant.RequestParameters
{
    /// <summary>The parameters of the assistant's getqueues request (none).</summary>
    public class GetQueuesRequestParameters
    {
    }
}
