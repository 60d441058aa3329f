using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Gardalor.PlatformDependent
{
    /// <summary>
    /// Lists the machine's working network adapters that have an IPv4 address (loopback left out).
    /// </summary>
    public class NetworkAdapterInfoProvider
    {
        public List<NetworkAdapterInfo> GetListOfNetworkInterfaces()
        {
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(adapter => adapter.OperationalStatus == OperationalStatus.Up
                                  && adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(adapter => new NetworkAdapterInfo
                {
                    Description = adapter.Description,
                    ServiceName = adapter.Name,
                    MacAddress = string.Join("-", adapter.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2"))),
                    IpAddresses = adapter.GetIPProperties().UnicastAddresses
                        .Where(address => address.Address.AddressFamily == AddressFamily.InterNetwork)
                        .Select(address => address.Address.ToString())
                        .ToArray(),
                })
                .Where(adapter => adapter.IpAddresses.Length > 0)
                .ToList();
        }
    }
}
