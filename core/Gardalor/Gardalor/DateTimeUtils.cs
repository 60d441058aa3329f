using System;

namespace Gardalor
{
    /// <summary>
    /// Date arithmetic that stays within DateTime's range.
    /// </summary>
    public static class DateTimeUtils
    {
        public static DateTime AddMilliseconds(DateTime time, double milliseconds)
        {
            if (milliseconds < 0 && (time - DateTime.MinValue).TotalMilliseconds < -milliseconds)
            {
                return DateTime.SpecifyKind(DateTime.MinValue, time.Kind);
            }
            if (milliseconds > 0 && (DateTime.MaxValue - time).TotalMilliseconds < milliseconds)
            {
                return DateTime.SpecifyKind(DateTime.MaxValue, time.Kind);
            }
            return time.AddMilliseconds(milliseconds);
        }
    }
}
