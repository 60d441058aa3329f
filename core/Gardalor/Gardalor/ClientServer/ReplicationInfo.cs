using System;
using Gardalor.Config;

namespace Gardalor.ClientServer
{
    /// <summary>What a replication server reports of its replication: the archive it copied, its speed and schedule.</summary>
    [Serializable, GardalorSerializable]
    public class ReplicationInfo
    {
        /// <summary>The time of the first and of the last copied frame.</summary>
        public DateTime FirstReplicationFrameTime { get; set; }

        public DateTime LastReplicationFrameTime { get; set; }

        public double SaveSpeedMBytesPerSecond { get; set; }

        /// <summary>True while a replication started by hand runs.</summary>
        public bool IsEnableManualReplication { get; set; }

        public ReplicationSheduler ReplicationSheduler { get; set; }

        /// <summary>The name of the replication server.</summary>
        public string ServerName { get; set; }

        /// <summary>The archive of each server the replication server copies from, by server id.</summary>
        public System.Collections.Generic.Dictionary<Guid, Gardalor.Archiving.ArchiveServerInfo> ReplicationServerInfoMap { get; set; }
    }
}
