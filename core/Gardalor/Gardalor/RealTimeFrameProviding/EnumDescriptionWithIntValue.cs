namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>An enum value as a list shows it: its number and its display text.</summary>
    public class EnumDescriptionWithIntValue
    {
        public EnumDescriptionWithIntValue(int intValue, string description)
        {
            IntValue = intValue;
            Description = description;
        }

        public int IntValue { get; }

        public string Description { get; }

        public override string ToString()
        {
            return Description;
        }
    }
}
