using System;

namespace Gardalor.ClientServer
{
    /// <summary>The key a server's licence came with, and the network licence server it takes it from.</summary>
    [Serializable, GardalorSerializable]
    public class LicenseInformation
    {
        public string LicenseId { get; set; }

        public string NetworkLicenseIp { get; set; }

        public string NetworkLicenseHostName { get; set; }
    }
}
