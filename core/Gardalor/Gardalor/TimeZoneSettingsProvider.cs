using System;
using Gardalor.Config;

namespace Gardalor
{
    /// <summary>The time zones of the servers of the configuration (SecServer.TimeZoneId).</summary>
    public class TimeZoneSettingsProvider : ITimeZoneSettingsProvider
    {
        private readonly ICommonConfigReader _commonConfigReader;

        public TimeZoneSettingsProvider(ICommonConfigReader commonConfigReader)
        {
            _commonConfigReader = commonConfigReader;
        }

        public bool ConsiderTimeZones
        {
            get { return _commonConfigReader.GetCommonConfig()?.ConsiderTimeZones ?? false; }
        }

        /// <summary>The server's time zone; null when the server or its zone is unknown.</summary>
        public TimeZoneInfo GetTimeZone(Guid serverId)
        {
            string timeZoneId = _commonConfigReader.GetCommonConfig()?.GetServer(serverId)?.TimeZoneId;
            if (string.IsNullOrEmpty(timeZoneId))
            {
                return null;
            }

            try
            {
                return TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);
            }
            catch (TimeZoneNotFoundException)
            {
                return null;
            }
            catch (InvalidTimeZoneException)
            {
                return null;
            }
        }

        public TimeZoneInfo GetServerTimeZoneOrDefault(Guid serverId)
        {
            return GetTimeZone(serverId) ?? TimeZoneInfo.Local;
        }

        public TimeZoneInfo GetCameraTimeZoneOrLocal(Guid channelId)
        {
            ChannelBindings bindings = _commonConfigReader.GetCommonConfig()?.TryGetBindings(channelId);
            return bindings == null ? TimeZoneInfo.Local : GetServerTimeZoneOrDefault(bindings.ServerId);
        }
    }
}
