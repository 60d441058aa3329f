using System;

namespace MessengerBotIntegration.SmartAssistant.Types
{
    /// <summary>The server's answer to an assistant request: the request's id and the answer as JSON.</summary>
    public class ServerResponse
    {
        public Guid RequestId { get; set; }

        public string ResponsePayload { get; set; }
    }
}
