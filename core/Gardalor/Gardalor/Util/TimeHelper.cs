using System;

namespace Gardalor.Util
{
    public static class TimeHelper
    {
        /// <summary>True when more than the timeout has passed since the tick count.</summary>
        public static bool IsTimedOutWithoutWarning(int tickCount, int timeoutMs)
        {
            return unchecked(Environment.TickCount - tickCount) > timeoutMs;
        }
    }
}
