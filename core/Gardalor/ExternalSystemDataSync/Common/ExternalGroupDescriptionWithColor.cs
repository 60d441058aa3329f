namespace ExternalSystemDataSync.Common
{
    /// <summary>A group with the colour it is shown in (ARGB as hexadecimal digits, "FF123456").</summary>
    public class ExternalGroupDescriptionWithColor : ExternalGroupDescription
    {
        public ExternalGroupDescriptionWithColor(string externalId, string name, bool intercept, string externalSystemId, string color)
            : base(externalId, name, intercept, externalSystemId)
        {
            Color = color;
        }

        public string Color { get; }
    }
}
