using System;

namespace Gardalor.Util
{
    /// <summary>Marker times: the start of 2000 (earlier means "no time") and the latest time (no time found yet).</summary>
    public static class DateTimeExtension
    {
        public static readonly DateTime Utc2000 = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static readonly DateTime UtcNoTimeVal = DateTime.SpecifyKind(DateTime.MaxValue, DateTimeKind.Utc);
    }
}
