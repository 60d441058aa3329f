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

        /// <summary>The edition of the server program these settings belong to.</summary>
        public BrirarelEditions BrirarelEdition;

        public RtspServerSettings RtspServerSettings = new RtspServerSettings();

        public OnvifServerSettings OnvifServerSettings = new OnvifServerSettings(false, string.Empty);

        public EventsSaveSettings EventsSaveSettings = new EventsSaveSettings();

        public bool IsDortevikIntegrationEnabled;

        /// <summary>The server opens its ports on the router by UPnP.</summary>
        public bool IsUseUpnp;

        /// <summary>The server hands the client update to clients that connect with an older version.</summary>
        public bool IsClientAutoUpdateEnabled;

        /// <summary>The server's synchronizations with outside systems (SynchronizationSettings list as JSON).</summary>
        public string ExternalSystemDataSynchronizationSettingsJsonString;

        public bool IsExternalSystemDataSynchronizationEnabled;

        /// <summary>A watchdog board on a serial port restarts the computer when the server stops answering.</summary>
        public bool IsWatchdogEnabled;

        public string WatchdogSerialPortName;

        /// <summary>The minutes the board waits after start before it watches.</summary>
        public int WatchdogStartIntervalMin;

        /// <summary>A copy that shares nothing with these settings.</summary>
        public ServerSettings Copy()
        {
            return Gardalor.Extensions.ObjectExtensions.DeepClone(this);
        }
    }
}
