using System;
using System.Collections.Generic;
using Gardalor.Security;

namespace Gardalor.Config
{
    /// <summary>
    /// The settings of one server that the configurator edits and applies: archive drives, mounted
    /// network drives, its certificate and gateway use. VersionId names the settings version a
    /// change was made from.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class ServerSettings
    {
        public List<ArchiveDriveSettings> archiveDrivesList = new List<ArchiveDriveSettings>();

        public List<NetworkDriveSettings> networkDrives = new List<NetworkDriveSettings>();

        public Guid VersionId;

        public SslCertificate SslCertificate;

        public GatewaySettings GatewaySettings = new GatewaySettings();

        /// <summary>Whether the server may send channels to multicast groups.</summary>
        public bool MulticastAllowed;

        /// <summary>The MAC address of the adapter multicast is sent from; empty: chosen by the server.</summary>
        public string MulticastInterfaceMacAddress;
    }
}
