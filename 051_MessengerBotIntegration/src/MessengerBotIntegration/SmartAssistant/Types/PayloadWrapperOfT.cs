namespace MessengerBotIntegration.SmartAssistant.Types
{
    /// <summary>An answer to the assistant with its data (default when the status is not OK).</summary>
    public class PayloadWrapper<T> : PayloadWrapper
    {
        public T Payload { get; set; }
    }
}
