using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Gardalor.Archiving;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// The server's state that its parts share: the settings in force, the running channels, the
    /// current multicast session, whether a licence is in force and whether the server is blocked (kept
    /// as a file in the data folder, so it outlasts a restart).
    /// </summary>
    public static class GlobalSettings
    {
        private static object _currentSession;

        /// <summary>The server settings in force.</summary>
        public static ServerSettings ServerSettings { get; set; }

        /// <summary>The server's running channels; the server's channel service sets it when it starts.</summary>
        public static IRtChannelsProvider RtChannelsProvider { get; set; }

        public static RealTimeCameraChannel GetServerRealTimeCameraChannel(Guid channelId)
        {
            return RtChannelsProvider == null ? null : RtChannelsProvider.GetRealTimeCameraChannel(channelId);
        }

        /// <summary>The multicast server while the server sends multicast, else null.</summary>
        public static object GetCurrentSession()
        {
            return _currentSession;
        }

        public static void SetCurrentSession(object session)
        {
            _currentSession = session;
        }

        /// <summary>This server's id, made once and kept in the data folder.</summary>
        public static Guid GetServerId()
        {
            lock (typeof(GlobalSettings))
            {
                string file = Path.Combine(AppDataPaths.DataFolder, "ServerId");
                Guid serverId;
                if (File.Exists(file) && Guid.TryParse(File.ReadAllText(file).Trim(), out serverId))
                {
                    return serverId;
                }
                serverId = Guid.NewGuid();
                Directory.CreateDirectory(AppDataPaths.DataFolder);
                File.WriteAllText(file, serverId.ToString());
                return serverId;
            }
        }

        /// <summary>The server's licence reader; the server sets it when it starts (none: no licence).</summary>
        public static ILicenseParametersReader LicenseParametersReader { get; set; }

        public static ServerStates GetCurrentServerState()
        {
            if (!LicenseCheckHelper.IsLicenseInForce(LicenseParametersReader))
            {
                return ServerStates.NoLicense;
            }
            return File.Exists(AppDataPaths.ServerBlockedFile()) ? ServerStates.Blocked : ServerStates.ReadyOk;
        }

        public static void UnblockServer()
        {
            File.Delete(AppDataPaths.ServerBlockedFile());
        }

        private static readonly DateTime InitTime = Process.GetCurrentProcess().StartTime.ToUniversalTime();

        /// <summary>The server's archive; the archive sets it when it starts.</summary>
        public static IArchiveStatus ArchiveStatus { get; set; }

        /// <summary>The system's config as the server reads it; the server's status service sets it when it starts.</summary>
        public static ICommonConfigReader CommonConfigReader { get; set; }

        public static IArchiveStatus GetArchiveStatus()
        {
            return ArchiveStatus;
        }

        /// <summary>The channel runs on this server.</summary>
        public static bool IsChannelAvailable(Guid channelId)
        {
            return GetServerRealTimeCameraChannel(channelId) != null;
        }

        /// <summary>When the server process started (UTC); a new value means the server was restarted.</summary>
        public static DateTime GetInitTime()
        {
            return InitTime;
        }

        /// <summary>This server as the config names it; null without a config or when the config has no such server.</summary>
        private static SecServer GetThisServer()
        {
            try
            {
                return CommonConfigReader?.GetCommonConfig().GetServer(GetServerId());
            }
            catch (CommonConfigNotFoundException)
            {
                return null;
            }
        }

        public static bool IsReplicationServer()
        {
            return GetThisServer()?.IsReplicationServer == true;
        }

        /// <summary>A replication server whose schedule is not in force copies the archive when asked.</summary>
        public static bool IsEnableManualReplication()
        {
            SecServer server = GetThisServer();
            return server != null && server.IsReplicationServer && !server.ReplicationSheduler.IsActive;
        }

        public static string GetCurrentServerStateDesc()
        {
            switch (GetCurrentServerState())
            {
                case ServerStates.NoLicense:
                    return "The server has no licence";
                case ServerStates.Blocked:
                    return "The server is blocked";
                default:
                    return "The server works";
            }
        }

        /// <summary>What is wrong with the config for this server; null when nothing is.</summary>
        public static string GetIncorrectConfigProblem()
        {
            if (CommonConfigReader == null)
            {
                return null;
            }
            try
            {
                return CommonConfigReader.GetCommonConfig().HasServer(GetServerId()) ? null : "The config has no server with the id " + GetServerId();
            }
            catch (CommonConfigNotFoundException)
            {
                return "The server has no config";
            }
        }

        public static ServerProblems GetServerProblem()
        {
            return GetServerArchiveProblemDescription() == null ? ServerProblems.None : ServerProblems.ArchiveError;
        }

        /// <summary>What the archive fails to do; null when it works (or the server keeps none).</summary>
        public static string GetServerArchiveProblemDescription()
        {
            IArchiveStatus status = ArchiveStatus;
            if (status == null)
            {
                return null;
            }
            if (status.IsErrorInAllDrivesCorrupted())
            {
                return "No drive of the archive can be written";
            }
            if (status.IsErrorInFramesSaving())
            {
                return "The archive fails to save frames";
            }
            return status.IsErrorInDbSaving() ? "The archive fails to save its database" : null;
        }

        /// <summary>The state of each of the server's subsystems that runs: its archive and its channels.</summary>
        public static Dictionary<string, ServerStates> GetSubSystemStates()
        {
            var states = new Dictionary<string, ServerStates>();
            if (ArchiveStatus != null)
            {
                states["Archive"] = GetServerArchiveProblemDescription() == null ? ServerStates.ReadyOk : ServerStates.DamagedArchiveFiles;
            }
            if (RtChannelsProvider != null)
            {
                states["Channels"] = ServerStates.ReadyOk;
            }
            return states;
        }

        /// <summary>The archive drives of the settings; their SMART state is not read here (IsDriveCorrect null).</summary>
        public static List<DriveHardwareSmartInfo> GetHardDrivesSmart()
        {
            return (ServerSettings?.archiveDrivesList ?? new List<ArchiveDriveSettings>())
                .Select(drive => new DriveHardwareSmartInfo { RelatedHardDiskPartitionsMounPoint = drive.Path }).ToList();
        }
    }
}
