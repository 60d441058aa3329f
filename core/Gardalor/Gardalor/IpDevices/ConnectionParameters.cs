namespace Gardalor.IpDevices
{
    /// <summary>How a device is reached: its address ("host" or "host:port") and credentials.</summary>
    public class ConnectionParameters
    {
        public string Address { get; set; }

        public string Login { get; set; }

        public string Password { get; set; }

        public bool IsSecureConnection { get; set; }

        public bool IsIpv6 { get; set; }
    }
}
