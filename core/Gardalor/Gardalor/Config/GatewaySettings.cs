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
    }
}
