namespace MessengerBotIntegration.SmartAssistant.RequestParameters
{
    /// <summary>A page of the face module's persons (getfaces).</summary>
    public class GetPersonsRequestParameters
    {
        public int Portion { get; set; }

        public string Module { get; set; }
    }
}
