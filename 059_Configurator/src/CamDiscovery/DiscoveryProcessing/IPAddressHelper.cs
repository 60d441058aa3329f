using System.Net;
using System.Net.Sockets;
using Gardalor.Util;

namespace Configurator.CamDiscovery.DiscoveryProcessing
{
    /// <summary>
    /// Reads device addresses as the cameras tab writes them: "host", "host:port", "[IPv6]" or "[IPv6]:port".
    /// </summary>
    internal static class IPAddressHelper
    {
        public static bool IsIpv4Address(string address)
        {
            IPAddress ipAddress;
            return IPAddress.TryParse(address, out ipAddress) && ipAddress.AddressFamily == AddressFamily.InterNetwork &&
                   address.Split('.').Length == 4;
        }

        public static bool IsIpv6Address(string address)
        {
            IPAddress ipAddress;
            return address != null && IPAddress.TryParse(address.Trim('[', ']'), out ipAddress) &&
                   ipAddress.AddressFamily == AddressFamily.InterNetworkV6;
        }

        /// <summary>The host part of the address (an IPv6 address without its brackets); null stays null.</summary>
        public static string GetIpAddress(string address)
        {
            return address == null ? null : UrlHelper.GetAddrPointPart(address, AddrPointPart.Host, address);
        }

        /// <summary>The port written after the host, or an empty string when there is none.</summary>
        public static string GetPort(string address)
        {
            return UrlHelper.GetAddrPointPart(address, AddrPointPart.Port, string.Empty);
        }
    }
}
