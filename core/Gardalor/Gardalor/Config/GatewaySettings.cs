using System;

namespace Gardalor.Config
{
    /// <summary>
    /// Whether the server may hand web requests on to the web gateway, and whether it proxies them or
    /// redirects the client.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class GatewaySettings
    {
        public bool ForbidGateway { get; set; }

        public bool ForbidProxy { get; set; }

        /// <summary>The web gateway's address; requests for its sites go there.</summary>
        public string GatewayUrl { get; set; }

        /// <summary>The port the mobile server listens on.</summary>
        public int Port { get; set; }

        /// <summary>The largest CPU load (percent) the mobile server may cause; null for no cap.</summary>
        public int? CpuUsageLimit { get; set; }

        public GatewayResolution HighResolution { get; set; }

        public GatewayResolution MiddleResolution { get; set; }

        public GatewayResolution LowResolution { get; set; }

        public bool IsMobilePushEnabled { get; set; }

        public bool? IsLoadBalancingDisabled { get; set; }
    }
}
