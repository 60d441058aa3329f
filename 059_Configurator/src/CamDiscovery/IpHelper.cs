using System.Net;
using System.Net.Sockets;

namespace Configurator.CamDiscovery
{
    /// <summary>
    /// Checks the network settings typed for a device.
    /// </summary>
    internal static class IpHelper
    {
        /// <summary>A gateway may be left empty; else it must be an IPv4 address.</summary>
        public static bool IsValidGatewayField(string gateway)
        {
            if (string.IsNullOrWhiteSpace(gateway))
            {
                return true;
            }

            IPAddress address;
            return IPAddress.TryParse(gateway, out address) && address.AddressFamily == AddressFamily.InterNetwork &&
                   gateway.Split('.').Length == 4;
        }
    }
}
