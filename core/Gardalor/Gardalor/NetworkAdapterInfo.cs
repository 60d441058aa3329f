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
    }
}
