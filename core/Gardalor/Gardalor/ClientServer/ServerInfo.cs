using System;
using Gardalor.Config;

namespace Gardalor.ClientServer
{
    /// <summary>What every server tells about itself: its id, state, licence and start time.</summary>
    [Serializable, GardalorSerializable]
    public class ServerInfo
    {
        public Guid ServerId { get; set; }

        /// <summary>The server's name in the common config.</summary>
        public string ServerName { get; set; }

        /// <summary>The version of the server program ("6.2.1.0").</summary>
        public string ServerVersion { get; set; }

        public ServerStates ServerState { get; set; }

        /// <summary>The last problem the server had; None when it had none.</summary>
        public ServerProblems ServerProblem { get; set; }

        /// <summary>The edition of the server program.</summary>
        public BrirarelEditions BrirarelEdition { get; set; }

        public int ServerPort { get; set; }

        public bool IsReplicationServer { get; set; }

        public bool IsEnableManualReplication { get; set; }

        /// <summary>The server's standby role took over the channels of a failed server.</summary>
        public bool IsReservedModeActivated { get; set; }

        public bool? IsClientAutoUpdateEnabled { get; set; }

        /// <summary>The client version the server hands out to auto-updating clients.</summary>
        public string ClientUpdateVersion { get; set; }

        /// <summary>The version of the server's device pack; null when it has none.</summary>
        public string IpDevicePackVersion { get; set; }

        /// <summary>The key the server's licence came with, and the network licence server it uses.</summary>
        public LicenseInformation LicenseInformation { get; set; } = new LicenseInformation();

        public System.Collections.Generic.List<DriveHardwareSmartInfo> HardDrivesSMART { get; set; }

        /// <summary>The kinds of drives the server writes its archive on.</summary>
        public ArchiveWritingDriveTypes ArchiveWritingDriveTypes { get; set; }

        /// <summary>The config the server runs with.</summary>
        public Guid ConfigId { get; set; }

        public string ConfigName { get; set; }

        public Guid ConfigRevId { get; set; }

        public DateTime ConfigTimeStamp { get; set; }

        public long TotalArchiveSizeInMb { get; set; }

        public long ArchiveWriteBytesPerSecond { get; set; }

        /// <summary>The time (UTC) of the oldest record the archive keeps; DateTime.MinValue without archive.</summary>
        public DateTime ServerLatestRecordTime { get; set; }

        /// <summary>False while the server's licence is not in force (no licence, or it ran out).</summary>
        public bool IsNvrLicenseValidExtendedCheck()
        {
            return LicenseParameters != null && ServerState != ServerStates.LicenceExpired && ServerState != ServerStates.NoLicense;
        }

        /// <summary>What the user is told about a licence that is not in force.</summary>
        public string LicenseLabelString()
        {
            return Localization.Strings.Common.MsgIncorrectLicense;
        }

        public LicParams LicenseParameters { get; set; }

        /// <summary>When the server process started; a new value means the server was restarted.</summary>
        public DateTime ServerInitTime { get; set; }

        /// <summary>The version of the configuration protocol the server speaks.</summary>
        public int ConfigurationProtocolVersion { get; set; }
    }
}
