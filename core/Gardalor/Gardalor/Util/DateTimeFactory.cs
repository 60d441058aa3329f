namespace Gardalor.Util
{
    /// <summary>How times of day are shown.</summary>
    public static class DateTimeFactory
    {
        public const string DateTimeFactoryTimeFormat = "HH:mm:ss";
    }
}
