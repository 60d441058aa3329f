using System;

namespace Gardalor.ClientServer.LicenseInstall
{
    /// <summary>A licence key a server sees (AvailableLicenseKeysRequest).</summary>
    [Serializable, GardalorSerializable]
    public class LicenseKeyInfo
    {
        public ulong Id { get; set; }

        public LicenseKeyTypes LicenseKeyType { get; set; }

        public bool IsActivated { get; set; }

        /// <summary>The key is reached over the network, not plugged into the server.</summary>
        public bool IsNetworkKey { get; set; }

        /// <summary>How many times the soft key's licence was updated.</summary>
        public int KeyUpdateCounter { get; set; }
    }
}
