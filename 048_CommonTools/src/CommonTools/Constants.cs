namespace CommonTools
{
    /// <summary>Formats the program shows dates and times in.</summary>
    public static class Constants
    {
        /// <summary>A time of day: hours (24) and minutes.</summary>
        public const string ShortTimeStringFormat = "HH:mm";

        /// <summary>A date with its day of the week.</summary>
        public const string ShortDateStringFormatDayOfWeek = "ddd, dd.MM.yyyy";
    }
}
