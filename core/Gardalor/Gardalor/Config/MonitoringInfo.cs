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

        public MonitoringProxySettings ProxySettings { get; set; } = new MonitoringProxySettings();
    }
}
