namespace ExternalSystemDataSync.Common
{
    /// <summary>A group of persons in an outside system; Intercept marks a group whose members raise alarms.</summary>
    public class ExternalGroupDescription
    {
        public ExternalGroupDescription(string externalId, string name, bool intercept, string externalSystemId)
        {
            ExternalId = externalId;
            Name = name;
            Intercept = intercept;
            ExternalSystemId = externalSystemId;
        }

        public string ExternalId { get; }

        public string Name { get; }

        public bool Intercept { get; }

        public string ExternalSystemId { get; }
    }
}
