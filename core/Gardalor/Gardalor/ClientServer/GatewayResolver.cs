using System;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Finds the web gateway of the server's web sites (GatewaySettings.GatewayUrl).
    /// </summary>
    public class GatewayResolver
    {
        private readonly string _gatewayUrl;

        public GatewayResolver(string gatewayUrl)
        {
            _gatewayUrl = gatewayUrl;
        }

        /// <summary>
        /// The gateway's address as the client that asked for the site reaches it: the gateway's
        /// scheme and port on the host the client used; null when no gateway is set.
        /// </summary>
        public string FormatMacroscopWebRequestForExtension(string site)
        {
            if (string.IsNullOrEmpty(_gatewayUrl))
            {
                return null;
            }
            var address = new UriBuilder(_gatewayUrl);
            if (!string.IsNullOrEmpty(site))
            {
                address.Host = site;
            }
            return address.Uri.ToString().TrimEnd('/');
        }
    }
}
