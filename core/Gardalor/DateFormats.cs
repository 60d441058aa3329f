/// <summary>
/// Date and time formats the program writes into file names and into its HTTP API.
/// </summary>
public static class DateFormats
{
    /// <summary>A date and time that can stand in a file name.</summary>
    public const string FileNameDateTime = "yyyy-MM-dd_HH-mm-ss";

    /// <summary>An event's time in the HTTP API.</summary>
    public const string TIMESTAMP_FORMAT = "yyyy-MM-ddTHH:mm:ss.fff";

    /// <summary>An event's time with its offset from UTC in the HTTP API.</summary>
    public const string ZONED_TIMESTAMP_FORMAT = "yyyy-MM-ddTHH:mm:ss.fffzzz";
}
