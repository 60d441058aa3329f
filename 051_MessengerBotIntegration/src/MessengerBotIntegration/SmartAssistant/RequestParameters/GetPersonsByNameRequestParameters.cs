namespace MessengerBotIntegration.SmartAssistant.RequestParameters
{
    /// <summary>A page of the face module's persons found by name (getfacesbyname).</summary>
    public class GetPersonsByNameRequestParameters
    {
        public int Portion { get; set; }

        public string Module { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Patronymic { get; set; }

        public double MinMatchRatio { get; set; }
    }
}
