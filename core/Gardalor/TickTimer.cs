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
}
