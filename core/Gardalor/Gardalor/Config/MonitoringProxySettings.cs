using System;

namespace Gardalor.Config
{
    /// <summary>
    /// Whether the server hands requests on to the monitoring server.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class MonitoringProxySettings
    {
        public bool IsProxyServerEnabled { get; set; }

        /// <summary>The server through which the monitoring server is reached.</summary>
        public Guid ProxyServerId { get; set; }
    }
}
