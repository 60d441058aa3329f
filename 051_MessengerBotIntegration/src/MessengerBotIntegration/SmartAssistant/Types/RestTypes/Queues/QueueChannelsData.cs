namespace MessengerBotIntegration.SmartAssistant.Types.RestTypes.Queues
{
    /// <summary>The queue-length channels as the server's api/queues gives them.</summary>
    public class QueueChannelsData
    {
    }
}
