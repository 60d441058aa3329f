namespace ExternalSystemDataSync.Common
{
    /// <summary>A person of an outside system, as its person list gives it.</summary>
    public class ExternalPersonDescription
    {
        public ExternalPersonDescription(string externalId, string firstName, string secondName, string patronymic, string additionalInfo, string externalSystemId)
        {
            ExternalId = externalId;
            FirstName = firstName;
            SecondName = secondName;
            Patronymic = patronymic;
            AdditionalInfo = additionalInfo;
            ExternalSystemId = externalSystemId;
        }

        public string ExternalId { get; }

        public string FirstName { get; }

        /// <summary>The family name.</summary>
        public string SecondName { get; }

        public string Patronymic { get; }

        public string AdditionalInfo { get; }

        public string ExternalSystemId { get; }
    }
}
