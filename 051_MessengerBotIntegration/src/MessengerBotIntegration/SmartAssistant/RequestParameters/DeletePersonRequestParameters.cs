using System;

namespace MessengerBotIntegration.SmartAssistant.RequestParameters
{
    /// <summary>The person to delete from the face module (deleteface).</summary>
    public class DeletePersonRequestParameters
    {
        public Guid PersonId { get; set; }

        public string Module { get; set; }
    }
}
