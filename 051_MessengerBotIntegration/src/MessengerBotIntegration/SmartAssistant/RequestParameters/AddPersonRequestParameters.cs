using ExternalSystemDataSync.Rest.JsonObjects;

namespace MessengerBotIntegration.SmartAssistant.RequestParameters
{
    /// <summary>The person to add to the face module (addface), as the module takes it.</summary>
    public class AddPersonRequestParameters
    {
        public string Module { get; set; }

        public DetailedFaceDescription PersonRecord { get; set; }
    }
}
