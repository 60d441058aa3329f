using System;

namespace Gardalor.Util
{
    public static class ThreadTimer
    {
        /// <summary>
        /// True when the interval has passed since the tick count; then the tick count is set to now,
        /// so the next interval starts.
        /// </summary>
        public static bool IsElapsed(ref int tickCount, double intervalMs)
        {
            int now = Environment.TickCount;
            if (unchecked(now - tickCount) < intervalMs)
            {
                return false;
            }
            tickCount = now;
            return true;
        }
    }
}
