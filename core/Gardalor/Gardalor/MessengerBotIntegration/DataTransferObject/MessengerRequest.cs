using System;

namespace Gardalor.MessengerBotIntegration.DataTransferObject
{
    /// <summary>A request the bot service hands to the server over its hub (ProcessRequest): its type names the handler.</summary>
    public class MessengerRequest
    {
        public Guid RequestId { get; set; }

        public string Type { get; set; }

        public MessengerRequestParameters Parameters { get; set; }
    }
}
