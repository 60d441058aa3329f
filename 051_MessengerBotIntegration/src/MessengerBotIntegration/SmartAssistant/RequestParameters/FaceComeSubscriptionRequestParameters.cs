using System;

namespace MessengerBotIntegration.SmartAssistant.RequestParameters
{
    /// <summary>Whom to tell when a person of the face module is seen next (notifywhen/facecome).</summary>
    public class FaceComeSubscriptionRequestParameters
    {
        public Guid PersonId { get; set; }

        public string Module { get; set; }

        public Guid UserId { get; set; }
    }
}
