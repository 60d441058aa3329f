namespace Gardalor.GUI
{
    /// <summary>How dates with times are shown.</summary>
    public static class DateTimeFormats
    {
        public const string ShortDateTime = "g";
    }
}
