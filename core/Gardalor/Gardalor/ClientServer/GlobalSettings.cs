using System;
using System.IO;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// The server's state that its parts share: the settings in force, the running channels, the
    /// current multicast session and whether the server is blocked (kept as a file in the data folder,
    /// so it outlasts a restart).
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

        public static ServerStates GetCurrentServerState()
        {
            return File.Exists(AppDataPaths.ServerBlockedFile()) ? ServerStates.Blocked : ServerStates.ReadyOk;
        }

        public static void UnblockServer()
        {
            File.Delete(AppDataPaths.ServerBlockedFile());
        }
    }
}
