using System;

namespace Gardalor.Config
{
    /// <summary>
    /// The monitoring server the system reports to.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class MonitoringInfo
    {
        public string MonitoringUrl { get; set; }

        public bool MonitoringIsEnabled { get; set; }

        /// <summary>New servers of the system are monitored as they are added.</summary>
        public bool MonitoringNewServerEnabled { get; set; }

        public string MonitoringUserName { get; set; }

        public string MonitoringPass { get; set; }

        public int MonitoringPushIntervalMs { get; set; } = 10000;

        /// <summary>The servers the monitoring server watches.</summary>
        public System.Collections.Generic.List<Guid> ServerForMonitoring { get; set; } = new System.Collections.Generic.List<Guid>();

        public MonitoringProxySettings ProxySettings { get; set; } = new MonitoringProxySettings();
    }
}
