/*
 * Holds the status shown for one server in the servers list: its self-diagnostics issues and two
 * statuses, one for whether the server answers and one for its relation to the configuration
 * storage. Both statuses start as Disconnect. The caller creates it with the issues, then calls
 * UpdateServerOnOffStatus with the fetched ServerInfo and UpdateServerStorageStatus with the
 * storage id, timing data and wrong-version list. Each update method recomputes its status from
 * scratch and does not depend on the earlier value.
 */
using System.Collections.Generic;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ConfigProviding;
using Gardalor.SelfDiagnostics;
using System;
using System.Linq;

namespace Configurator.TabServers.ListServers
{
    internal class FullServerState
    {
        /// <summary>
        /// A server counts as connected to storage only when its last storage contact is less than
        /// this many minutes from the storage's current time.
        /// </summary>
        private const int TimeoutToSetServerIsDisconnectFromStorageMin = 1;

        public FullServerState(List<SelfDiagnosticsIssue> issues)
        {
            Issues = issues;
            ServerOnOffStatus = ServerOnOffStatus.Disconnect;
            ServerStorageStatus = ServerStorageStatus.Disconnect;
        }

        public List<SelfDiagnosticsIssue> Issues { get; set; }
        public ServerOnOffStatus ServerOnOffStatus { get; set; }
        public ServerStorageStatus ServerStorageStatus { get; set; }

        public void UpdateServerOnOffStatus(ServerInfo serverInfo)
        {
            // Resetting first means a null ServerInfo, or any ServerState not matched below,
            // leaves the status at Disconnect.
            ServerOnOffStatus = ServerOnOffStatus.Disconnect;
            if (serverInfo == null)
            {
                return;
            }

            switch (serverInfo.ServerState)
            {
                case ServerStates.Loaded:
                    ServerOnOffStatus = ServerOnOffStatus.Connect;
                    break;

                case ServerStates.DamagedArchiveFiles:
                    ServerOnOffStatus = ServerOnOffStatus.ArchiveFilesCorrupted;
                    break;

                case ServerStates.IncorrectConfig:
                    ServerOnOffStatus = ServerOnOffStatus.IncorrectConfig;
                    break;

                case ServerStates.LicenceExpired:
                    ServerOnOffStatus = ServerOnOffStatus.LicenceError;
                    break;
            }
        }

        /// <summary>
        /// The checks run in priority order: a version mismatch wins over everything, then owning
        /// the storage, then how recent the last contact was. For example, a last contact 30
        /// seconds from storage time gives 0.5 minutes, which is below 1, so the result is Connect;
        /// 90 seconds gives 1.5, so the result is Disconnect.
        /// </summary>
        public void UpdateServerStorageStatus(Guid storageId, TimedServersConnectionsInfo timedServersConnectionsInfo,
            List<ServerInfo> wrongVersionedServers, Guid serverId)
        {
            // Equal ids mean this server is the one that owns the storage, and it is reported as
            // Main rather than judged by contact time.
            bool mainServerMastersStorage = storageId == serverId;
            var wrongVersionedServer = wrongVersionedServers.FirstOrDefault(info => info.ServerId == serverId);

            if (wrongVersionedServer != null)
            {
                // new Version throws if the reported ServerVersion is not a parsable version
                // string. A listed server newer than this reference gets NeedUpdateConfigurator;
                // an equal or older one gets NeedUpdateMainServer or NeedUpdateServer, depending
                // on whether it owns the storage.
                var minVersion = new Version("3.6.84");
                var serverVersion = new Version(wrongVersionedServer.ServerVersion);

                if (serverVersion > minVersion)
                {
                    ServerStorageStatus = ServerStorageStatus.NeedUpdateConfigurator;
                    return;
                }

                if (mainServerMastersStorage)
                {
                    ServerStorageStatus = ServerStorageStatus.NeedUpdateMainServer;
                    return;
                }

                ServerStorageStatus = ServerStorageStatus.NeedUpdateServer;
                return;
            }

            if (mainServerMastersStorage)
            {
                ServerStorageStatus = ServerStorageStatus.Main;
                return;
            }

            if (timedServersConnectionsInfo == null)
            {
                ServerStorageStatus = ServerStorageStatus.Disconnect;
                return;
            }

            var serverToTimeMap = timedServersConnectionsInfo.ServerToLastConfigStorageConnectionTimeMap;
            var currentTimeUtc = timedServersConnectionsInfo.CurrentStorageTimeUtc;

            if (serverToTimeMap != null && serverToTimeMap.ContainsKey(serverId))
            {
                // Math.Abs makes the distance count the same whichever clock is ahead, so a
                // contact time later than storage time is still measured as a gap.
                var totalMinutes = Math.Abs((serverToTimeMap[serverId] - currentTimeUtc).TotalMinutes);
                ServerStorageStatus = totalMinutes < TimeoutToSetServerIsDisconnectFromStorageMin 
                    ? ServerStorageStatus.Connect 
                    : ServerStorageStatus.Disconnect;
                return;
            }

            // A server missing from the map, or a null map, is treated as disconnected.
            ServerStorageStatus = ServerStorageStatus.Disconnect;
        }
    }
}
