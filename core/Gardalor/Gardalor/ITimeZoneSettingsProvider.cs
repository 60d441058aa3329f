using System;

namespace Gardalor
{
    /// <summary>The time zone the times of a server's channels are shown in.</summary>
    public interface ITimeZoneSettingsProvider
    {
        TimeZoneInfo GetTimeZone(Guid serverId);
    }
}
