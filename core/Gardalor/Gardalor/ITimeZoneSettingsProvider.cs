using System;

namespace Gardalor
{
    /// <summary>The time zone the times of a server's channels are shown in.</summary>
    public interface ITimeZoneSettingsProvider
    {
        TimeZoneInfo GetTimeZone(Guid serverId);

        /// <summary>Whether the program shows times in the servers' (or cameras') own time zones.</summary>
        bool ConsiderTimeZones { get; }

        /// <summary>The server's time zone; this computer's when the server has none or is unknown.</summary>
        TimeZoneInfo GetServerTimeZoneOrDefault(Guid serverId);

        /// <summary>The time zone of the server the channel is bound to; this computer's when there is none.</summary>
        TimeZoneInfo GetCameraTimeZoneOrLocal(Guid channelId);
    }
}
