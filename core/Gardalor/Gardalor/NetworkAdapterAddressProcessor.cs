using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace Gardalor
{
    /// <summary>The addresses of a server's network adapters in the order they are offered.</summary>
    public static class NetworkAdapterAddressProcessor
    {
        /// <summary>Every adapter's addresses once, IPv4 before IPv6, each kind in text order; null for null.</summary>
        public static List<string> GetSortedAddresses(List<NetworkAdapterInfo> adapters)
        {
            if (adapters == null)
            {
                return null;
            }
            return adapters.Where(adapter => adapter.IpAddresses != null)
                .SelectMany(adapter => adapter.IpAddresses)
                .Distinct()
                .OrderBy(address => IsIpV4(address) ? 0 : 1)
                .ThenBy(address => address)
                .ToList();
        }

        private static bool IsIpV4(string address)
        {
            IPAddress ipAddress;
            return IPAddress.TryParse(address, out ipAddress) && ipAddress.AddressFamily == AddressFamily.InterNetwork;
        }
    }
}
