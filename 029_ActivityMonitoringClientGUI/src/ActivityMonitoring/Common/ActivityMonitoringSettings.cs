using System;
using System.Collections.Generic;
using System.Linq;
using GUISDK;

namespace ActivityMonitoring.Common
{
    /// <summary>A channel's staff activity settings: the zones watched.</summary>
    [Serializable]
    [GardalorSerializable]
    public class ActivityMonitoringSettings
    {
        public ActivityMonitoringSettings()
        {
        }

        /// <summary>A copy whose zones can be edited without touching the settings copied.</summary>
        public ActivityMonitoringSettings(ActivityMonitoringSettings settings)
        {
            MonitoringZones = settings.MonitoringZones.Select(zone => new MonitoringZone
            {
                Id = zone.Id, Name = zone.Name, Map = (byte[,])zone.Map.Clone(), InactiveTime = zone.InactiveTime,
            }).ToList();
        }

        public List<MonitoringZone> MonitoringZones { get; set; } = new List<MonitoringZone>();

        /// <summary>One zone over the whole frame, named as new zones are.</summary>
        public static ActivityMonitoringSettings DefaultSettings()
        {
            var settings = new ActivityMonitoringSettings();
            settings.MonitoringZones.Add(new MonitoringZone { Name = Localization.Strings.MacroscopSDK.ZoneDefaultName + " 1" });
            return settings;
        }
    }
}
