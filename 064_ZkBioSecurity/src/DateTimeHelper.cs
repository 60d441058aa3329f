using System;
using System.Globalization;

public static class DateTimeHelper {
    const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";

    /// <summary>
    /// Expects exactly "yyyy-MM-dd HH:mm:ss", e.g. "2024-03-05 14:07:09", read as this machine's
    /// local time.
    /// </summary>
    public static DateTime ParseLocal(string value) {
        var result = DateTime.ParseExact(value, DateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);
        return result;
    }

    /// <summary>
    /// Conversion uses this machine's time zone, not the server's.
    /// </summary>
    public static DateTime ParseToUtc(string value) {
        var local = ParseLocal(value);
        var utc = local.ToUniversalTime();
        return utc;
    }

    public static string Format(DateTime value) {
        var result = value.ToString(DateTimeFormat, CultureInfo.InvariantCulture);
        return result;
    }
}
