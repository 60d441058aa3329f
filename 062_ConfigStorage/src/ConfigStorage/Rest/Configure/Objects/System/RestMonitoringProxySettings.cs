using System;

namespace ConfigStorage.Rest.Configure.Objects.System
{
    /// <summary>The server through which the system reaches its monitoring server.</summary>
    internal class RestMonitoringProxySettings
    {
        public bool? ProxyServerEnabled { get; set; }

        public Guid ProxyServerId { get; set; }
    }
}
