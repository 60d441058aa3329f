using System;

namespace MessengerBotIntegration.SmartAssistant.RequestParameters
{
    /// <summary>One person of the face module (getface).</summary>
    public class GetPersonRequestParameters
    {
        public Guid PersonId { get; set; }

        public string Module { get; set; }
    }
}
