namespace MessengerBotIntegration.SmartAssistant.RequestParameters
{
    /// <summary>A page of the face module's groups (getgroups).</summary>
    public class GetGroupsRequestParameters
    {
        public int Portion { get; set; }

        public string Module { get; set; }
    }
}
