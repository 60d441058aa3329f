using System;
using System.Collections.Generic;

namespace ConfigStorage.Rest.Configure.Objects.System
{
    /// <summary>The system's monitoring settings as /configure/monitoring gives and takes them.</summary>
    internal class RestMonitoringInfoDescription
    {
        public bool? MonitoringEnabled { get; set; }

        public string MonitoringUrl { get; set; }

        public string Password { get; set; }

        public List<Guid> ServerIds { get; set; }

        /// <summary>Taken only: every server of the config is monitored (ServerIds is not read).</summary>
        public bool? IncludeAllServers { get; set; }

        public int MonitoringPushIntervalSeconds { get; set; }

        public bool? MonitoringNewServerEnabled { get; set; }

        public RestMonitoringProxySettings ProxySettings { get; set; }
    }
}
