using System;
using Gardalor.Schedule;

namespace Gardalor.Config
{
    /// <summary>Changes of config items the config storage makes, under the names it calls them by.</summary>
    internal static class ConfigItemExtensions
    {
        /// <summary>Gives the scheduled task an id of its own.</summary>
        public static void SetUniqId(this ScheduledTask task)
        {
            task.Id = Guid.NewGuid();
        }

        /// <summary>The other licence differs from this one (in any of its values).</summary>
        public static bool IsLicenseParamsChanged(this LicParams licParams, LicParams other)
        {
            return other == null || ConfigDeserializer.Serialize(licParams) != ConfigDeserializer.Serialize(other);
        }
    }
}
