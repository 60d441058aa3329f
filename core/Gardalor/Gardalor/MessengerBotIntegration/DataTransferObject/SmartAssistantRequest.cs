using System;

namespace Gardalor.MessengerBotIntegration.DataTransferObject
{
    /// <summary>
    /// A request the assistant service hands to the server over its hub: its type (a command name), its
    /// parameters as JSON and the credentials of the system user it acts for.
    /// </summary>
    public class SmartAssistantRequest
    {
        public Guid RequestId { get; set; }

        public string Type { get; set; }

        public object Parameters { get; set; }

        public AuthInfo AuthInfo { get; set; }
    }
}
