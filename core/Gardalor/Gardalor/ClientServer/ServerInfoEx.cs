using System;

namespace Gardalor.ClientServer
{
    /// <summary>What a server tells about itself (the extended form of ServerInfo).</summary>
    [Serializable, GardalorSerializable]
    public class ServerInfoEx : ServerInfo
    {
        public bool IsArchiveIntervalsSupported { get; set; }

        /// <summary>The client's address as the server sees it.</summary>
        public string ClientIp { get; set; }

        /// <summary>The server can install a licence the activation server sends (online activation).</summary>
        public bool IsOnlineLicenseActivationSupported { get; set; }
    }
}
