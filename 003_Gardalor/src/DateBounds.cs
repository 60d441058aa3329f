using System;

/// <summary>
/// The widest times of the archive and its timeout checks.
/// </summary>
internal static class DateBounds
{
    public static readonly DateTime MinValue = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    public static readonly DateTime MaxValue = new DateTime(9999, 12, 31, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// Whether timeoutMs has passed from start to now (a timeout of 0 or less has no limit); with
    /// protect, a clock that went back before start also counts as passed, so a wait can't last for ever.
    /// </summary>
    public static bool IsProtectedTimeout(DateTime now, DateTime start, double timeoutMs, bool protect)
    {
        double elapsedMs = (now - start).TotalMilliseconds;
        return timeoutMs > 0 && (elapsedMs >= timeoutMs || (protect && elapsedMs < 0));
    }

    /// <summary>Whether more than timeoutMs passed from start to now (a clock gone back counts with protect).</summary>
    public static bool IsExceeded(DateTime now, DateTime start, double timeoutMs, bool protect)
    {
        double elapsedMs = (now - start).TotalMilliseconds;
        return elapsedMs > timeoutMs || (protect && elapsedMs < 0);
    }

    /// <summary>Whether timeoutMs has passed since the Environment.TickCount value tick.</summary>
    public static bool TimeoutExpired(int tick, int timeoutMs)
    {
        return unchecked(Environment.TickCount - tick) >= timeoutMs;
    }
}
