using System;

namespace Gardalor.Util
{
    public static class UnixTimeExtensions
    {
        /// <summary>Seconds since 1970-01-01 UTC; a time of unspecified kind counts as UTC.</summary>
        public static long ToUnixTimeSeconds(this DateTime time)
        {
            DateTime utc = time.Kind == DateTimeKind.Local ? time.ToUniversalTime() : DateTime.SpecifyKind(time, DateTimeKind.Utc);
            return new DateTimeOffset(utc).ToUnixTimeSeconds();
        }
    }
}
