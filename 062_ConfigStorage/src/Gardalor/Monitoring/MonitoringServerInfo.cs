using System;

namespace Gardalor.Monitoring
{
    /// <summary>A server the monitoring server watches.</summary>
    public class MonitoringServerInfo
    {
        public Guid ServerId { get; set; }

        public string Name { get; set; }
    }
}
