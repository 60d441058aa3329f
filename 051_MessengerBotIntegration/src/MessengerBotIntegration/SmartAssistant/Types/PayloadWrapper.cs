using System.Net;

namespace MessengerBotIntegration.SmartAssistant.Types
{
    /// <summary>The HTTP status of an answer to the assistant and its error text (empty on success).</summary>
    public class PayloadWrapper
    {
        public HttpStatusCode Code { get; set; }

        public string ErrorMessage { get; set; }
    }
}
