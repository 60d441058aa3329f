using System;

/// <summary>
/// The file cleaner's timer: true once interval milliseconds have passed since the tick count kept in
/// lastRun (at once when it holds none yet), which then takes the current tick count.
/// </summary>
static class IntervalTimer
{
    public static bool HasElapsed(ref int lastRun, int interval)
    {
        int now = Environment.TickCount;
        if (lastRun != 0 && unchecked(now - lastRun) < interval)
        {
            return false;
        }
        lastRun = now == 0 ? 1 : now;
        return true;
    }
}
