using System;

namespace Gardalor.ClientServer.Rtsp.Utils
{
    public static class ThrottleHelper
    {
        /// <summary>Whether the interval has passed since the stored tick count; when it has, the current count is stored.</summary>
        public static bool IsElapsed(ref int lastTick, double milliseconds)
        {
            int now = Environment.TickCount;
            if (unchecked(now - lastTick) < milliseconds)
            {
                return false;
            }
            lastTick = now;
            return true;
        }
    }
}
