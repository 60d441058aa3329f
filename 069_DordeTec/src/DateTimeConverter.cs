using System;

/// <summary>A time as the watchdog board's registers take it: year, month, day, hour, minute, second.</summary>
internal static class DateTimeConverter
{
    public static ushort[] ToRegisters(DateTime time)
    {
        return new[] { (ushort)time.Year, (ushort)time.Month, (ushort)time.Day, (ushort)time.Hour, (ushort)time.Minute, (ushort)time.Second };
    }
}
