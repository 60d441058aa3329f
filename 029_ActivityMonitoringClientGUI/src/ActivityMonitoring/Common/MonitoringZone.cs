using System;
using GUISDK;

namespace ActivityMonitoring.Common
{
    /// <summary>A zone where staff should be at work, and how long it may stay idle before that is reported.</summary>
    [Serializable]
    [GardalorSerializable]
    public class MonitoringZone : ZoneBase
    {
        public TimeSpan InactiveTime { get; set; } = TimeSpan.FromSeconds(10);
    }
}
