using System;
using System.Collections.Generic;

namespace Gardalor.Monitoring
{
    /// <summary>The system as the monitoring server knows it: the servers it watches.</summary>
    public class MonitoringStructureInfo
    {
        public List<MonitoringServerInfo> Servers { get; set; } = new List<MonitoringServerInfo>();
    }
}
