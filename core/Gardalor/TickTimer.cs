using System;

/// <summary>
/// Time checks on Environment.TickCount values that stay right when the count wraps around.
/// </summary>
public static class TickTimer
{
    /// <summary>Whether no more than the given milliseconds have passed since the tick count.</summary>
    public static bool IsWithin(int tickCount, int milliseconds)
    {
        return unchecked(Environment.TickCount - tickCount) <= milliseconds;
    }

    /// <summary>
    /// Whether the interval has passed since the stored tick count (or no count is stored yet); when
    /// it has, the current count is stored.
    /// </summary>
    public static bool IsElapsed(ref int? tickCount, double milliseconds)
    {
        return CheckExpired(ref tickCount, milliseconds, true);
    }

    /// <summary>Whether the interval has passed since the stored tick count; when it has, the current count is stored.</summary>
    public static bool IsElapsed(ref int tickCount, double milliseconds)
    {
        bool expired = unchecked(Environment.TickCount - tickCount) >= milliseconds;
        if (expired)
        {
            tickCount = Environment.TickCount;
        }
        return expired;
    }

    /// <summary>Like IsElapsed; the current count is stored only when restart is set.</summary>
    public static bool CheckExpired(ref int? tickCount, double milliseconds, bool restart)
    {
        bool expired = !tickCount.HasValue || unchecked(Environment.TickCount - tickCount.Value) >= milliseconds;
        if (expired && restart)
        {
            tickCount = Environment.TickCount;
        }
        return expired;
    }

    /// <summary>Whether more than the given milliseconds have passed since the tick count.</summary>
    public static bool CheckTimeOutMsec(ref int tickCount, int milliseconds)
    {
        return !IsWithin(tickCount, milliseconds);
    }
}
