namespace Gardalor
{
    /// <summary>
    /// A network adapter of the machine: its name, MAC address and IP addresses.
    /// </summary>
    public class NetworkAdapterInfo
    {
        public string Description { get; set; }

        public string ServiceName { get; set; }

        public string MacAddress { get; set; }

        public string[] IpAddresses { get; set; }

        public bool IsDhcpEnabled { get; set; }

        public string[] IpSubnets { get; set; }

        public string[] DefaultIpGateways { get; set; }

        public string[] DnsServers { get; set; }

        /// <summary>The addresses set for the adapter (they take effect when applied); the ones above are in use.</summary>
        public string[] ConfIpAddresses { get; set; }

        public string[] ConfIpSubnets { get; set; }

        public string[] ConfDefaultIpGateways { get; set; }

        public string[] ConfDnsServers { get; set; }

        public NetworkAdapterInfo Copy()
        {
            return Gardalor.Extensions.ObjectExtensions.DeepClone(this);
        }
    }
}
