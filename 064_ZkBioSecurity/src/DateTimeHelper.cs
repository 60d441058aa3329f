/*
 * Reads and writes timestamps in one fixed invariant-culture pattern; parsed text is taken as
 * local clock time, and ParseToUtc then shifts it by the machine's time zone.
 */
using System;
using System.Globalization;

public static class DateTimeHelper {
    const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";

    public static DateTime ParseLocal(string value) {
        return DateTime.ParseExact(value, DateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);
    }

    public static DateTime ParseToUtc(string value) {
        var local = ParseLocal(value);
        return local.ToUniversalTime();
    }

    public static string Format(DateTime value) {
        return value.ToString(DateTimeFormat, CultureInfo.InvariantCulture);
    }
}
