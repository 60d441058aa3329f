using System;

namespace Gardalor.GUI.TimeZones
{
    /// <summary>
    /// Times as they are, in UTC: no server's or camera's time zone shifts them.
    /// </summary>
    public class DummyTimeZoneSettingsProvider : ITimeZoneSettingsProvider
    {
        public bool ConsiderTimeZones => false;

        public TimeZoneInfo GetTimeZone(Guid serverId)
        {
            return TimeZoneInfo.Utc;
        }

        public TimeZoneInfo GetServerTimeZoneOrDefault(Guid serverId)
        {
            return TimeZoneInfo.Utc;
        }

        public TimeZoneInfo GetCameraTimeZoneOrLocal(Guid channelId)
        {
            return TimeZoneInfo.Utc;
        }
    }
}
