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

        public string ServerName { get; set; }

        public int SslServerPort { get; set; }

        /// <summary>Set from the server status service's readiness.</summary>
        public bool UnavailableConfigSynchronization { get; set; }

        public string ServerStateDescription { get; set; }

        public string ServerArchiveProblemsDescription { get; set; }

        /// <summary>What is wrong with the config for this server; null when nothing is.</summary>
        public string IncorrectConfigProblem { get; set; }

        public System.Collections.Generic.Dictionary<string, ServerStates> SubSystemStates { get; set; }

        public string LicenseId { get; set; }

        /// <summary>The licences the config's channels of this server take.</summary>
        public Gardalor.Config.LicParams UsedLicenses { get; set; }

        public bool IsSpecialVersion { get; set; }

        public bool Is64BitOperatingSystem { get; set; }

        public bool Is64BitProcess { get; set; }

        public bool IsCloudVersion { get; set; }

        public ulong TotalRamBytes { get; set; }

        public PerformanceInfo PerformServerInfo { get; set; }

        public int CoreNumber { get; set; }

        /// <summary>The processor's clock rate in MHz.</summary>
        public uint ClockRate { get; set; }

        public bool IsDatabaseUnavailable { get; set; }

        public double ArchiveWriteVideoFramesPerSecond { get; set; }

        public double ArchiveWriteSoundFramesPerSecond { get; set; }

        public bool IsErrorInFramesSaving { get; set; }

        public bool IsErrorInDbSaving { get; set; }

        public bool IsErrorInAllDrivesCorrupted { get; set; }

        /// <summary>The archive drives of the server's settings.</summary>
        public System.Collections.Generic.List<ArchiveDriveInfo> CachedLogicDrives { get; set; }
    }
}
