using System;

namespace MessengerBotIntegration.SmartAssistant.RequestParameters
{
    /// <summary>One group of the face module (getgroup).</summary>
    public class GetGroupRequestParameters
    {
        public Guid GroupId { get; set; }

        public string Module { get; set; }
    }
}
