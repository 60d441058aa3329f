/*
 * Fills a ServerInfoEx in place with the server's identity, ports, state, license data, hardware
 * facts, configuration identity and archive statistics. The data comes from GlobalSettings, the
 * injected config and status readers, the platform services and the process environment. The work
 * is grouped into several try blocks, so a failure in one group is logged while the later groups
 * still run. Steps outside those blocks let their exceptions escape to the caller. Each call
 * overwrites only the fields its successful steps reach, so other fields of target keep whatever
 * they held before.
 */
using System;
using System.Collections.Generic;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;

public class ServerInfoFiller
{       
    private readonly ISingleServerConfigReader _serverConfigReader;
    private readonly IServerStatusService _serverStatusService;
    private readonly IIpDevicePackInfo _ipDevicePackInfo;
    private readonly PlatformServicesProvider _platformServicesProvider;
    private readonly IServerReserving _serverReserving;
    private readonly VideoServerProvider _videoServerProvider;
    private readonly ILicenseParametersReader _licenseParametersReader;

    /// <summary>
    /// Throws ArgumentNullException for the first five dependencies. videoServerProvider and
    /// licenseParametersReader are stored without a check and are dereferenced later in
    /// FillServerInfo.
    /// </summary>
    public ServerInfoFiller(
        ISingleServerConfigReader serverConfigReader,
        IServerStatusService serverStatusService,
        IIpDevicePackInfo ipDevicePackInfo,
        PlatformServicesProvider platformServicesProvider,
        IServerReserving serverReserving,
        VideoServerProvider videoServerProvider,
        ILicenseParametersReader licenseParametersReader)
    {
        if (serverConfigReader == null) throw new ArgumentNullException(nameof(serverConfigReader));
        if (serverStatusService == null) throw new ArgumentNullException(nameof(serverStatusService));
        if (ipDevicePackInfo == null) throw new ArgumentNullException(nameof(ipDevicePackInfo));
        if (platformServicesProvider == null) throw new ArgumentNullException(nameof(platformServicesProvider));
        if (serverReserving == null) throw new ArgumentNullException(nameof(serverReserving));

        _serverConfigReader = serverConfigReader;
        _serverStatusService = serverStatusService;
        _ipDevicePackInfo = ipDevicePackInfo;
        _platformServicesProvider = platformServicesProvider;
        _serverReserving = serverReserving;
        _videoServerProvider = videoServerProvider;
        _licenseParametersReader = licenseParametersReader;
    }

    public void FillServerInfo(ServerInfoEx target)
    {
        target.ServerId = GlobalSettings.GetServerId();

        // Ports, replication flags, edition and auto-update flag are set only when server settings
        // are loaded. Otherwise target keeps its previous values for them.
        if(GlobalSettings.ServerSettings != null)
        {
            var portsResult = _serverConfigReader.GetPortSettings();
            target.ServerPort = portsResult.GetHttpPort();
            target.SslServerPort = portsResult.GetHttpsPort();
            target.IsReplicationServer = GlobalSettings.IsReplicationServer();
            target.IsEnableManualReplication = GlobalSettings.IsEnableManualReplication();
            target.BrirarelEdition = GlobalSettings.ServerSettings.BrirarelEdition;
            target.IsClientAutoUpdateEnabled = GlobalSettings.ServerSettings.IsClientAutoUpdateEnabled;
        }
       
        // This flag is set from the negated readiness state.
        target.UnavailableConfigSynchronization = !_serverStatusService.IsReady;
        target.ServerInitTime = GlobalSettings.GetInitTime();
        target.ServerState = GlobalSettings.GetCurrentServerState();
        target.ServerArchiveProblemsDescription = GlobalSettings.GetServerArchiveProblemDescription();
        target.ServerStateDescription = GlobalSettings.GetCurrentServerStateDesc();
        target.IncorrectConfigProblem = GlobalSettings.GetIncorrectConfigProblem();
        target.ServerProblem = GlobalSettings.GetServerProblem();
        target.SubSystemStates = GlobalSettings.GetSubSystemStates();
        // None of the reads from here down to the memory block are guarded, so an exception in any
        // of them leaves FillServerInfo with the remaining fields unset.
        target.LicenseParameters = _videoServerProvider.GetTotalLicParams();
        target.LicenseInformation = _licenseParametersReader.LicenseInformation;
        target.LicenseId = _licenseParametersReader.LicenseInformation.LicenseId;
        target.HardDrivesSMART = GlobalSettings.GetHardDrivesSmart();

        target.ConfigurationProtocolVersion = 13;
        target.ServerVersion = "3.6.84";
        target.IsSpecialVersion = SpecialVersionChecker.IsSpecialVersion();
        target.Is64BitOperatingSystem = Environment.Is64BitOperatingSystem;
        target.Is64BitProcess = Environment.Is64BitProcess;
        target.IsCloudVersion = ApplicationMode.IsCloudVersion();

        // Only MemoryStatusReadException is caught here. On that exception TotalRamBytes and
        // PerformServerInfo stay unset, and any other exception propagates out of FillServerInfo.
        try
        {
            IMemoryStatusSource pcSet = _platformServicesProvider.GetActualPlatformServices().GetPerformCounters();
            MemoryStatus memoryStatus = pcSet.GetMemoryStatus();
            target.TotalRamBytes = memoryStatus.TotalPhysical;
            target.PerformServerInfo = PerformanceInfoFactory.Create2(pcSet);
        }
        catch (Gardalor.PlatformDependent.PerfomanceCounters.Exceptions.MemoryStatusReadException ex)
        {
            LoggerFactory.LogException(ex, string.Empty);
        }

        target.CoreNumber = Environment.ProcessorCount;
        target.IpDevicePackVersion = _ipDevicePackInfo.Version?.ToString();
        // Obtaining the CPU info is not guarded; only reading the clock rate is. A
        // CpuInfoException leaves ClockRate unchanged.
        CpuDeviceInfo cpuInfo = _platformServicesProvider.GetSystemDeviceServices().GetCpuInfo();
        try { target.ClockRate = (uint)cpuInfo.GetClockRateInMHz(); }//throws
        catch (Gardalor.PlatformDependent.SystemDeviceInfo.Exceptions.CpuInfoException ex) { LoggerFactory.LogException(ex, string.Empty); }
        target.ClientUpdateVersion = VersionProvider.GetClientUpdateVersion().ToString();

        var serverConfig = _serverConfigReader.TryGetSingleServerConfig();
        // With no single-server config, an empty CommonConfig stands in, so the block below runs
        // against empty values instead of failing on null.
        var cfg = serverConfig != null ? serverConfig.Config : new CommonConfig(string.Empty);
        try {
            target.UsedLicenses = LicenseCheckHelper.GetUsedLicParams(cfg, GlobalSettings.GetServerId());
            target.ConfigId = cfg.Id;
            target.ConfigName = cfg.Name;
            target.ConfigRevId = cfg.RevId;
            target.ConfigTimeStamp = cfg.TimeStamp;
            target.IsReservedModeActivated = _serverReserving.IsReservedModeActived;

            // Always reported as false by this method.
            target.IsDatabaseUnavailable = false;

            // ServerName is set only when the config both contains this server id and returns a
            // non-null entry for it. Otherwise the previous name stays.
            if (cfg.HasServer(GlobalSettings.GetServerId())
                && cfg.GetServer(GlobalSettings.GetServerId()) != null)
            {
                target.ServerName = cfg.GetServer(GlobalSettings.GetServerId()).Name;
            }

            IArchiveStatus archSrvStat = GlobalSettings.GetArchiveStatus();
            if(archSrvStat != null)
            {
                // A missing latest record time is reported as DateTime.MinValue.
                target.ServerLatestRecordTime = archSrvStat.GetLatestRecordTime() ?? DateTime.MinValue;
                target.TotalArchiveSizeInMb = archSrvStat.GetTotalArchiveSizeInMb();
                target.ArchiveWriteBytesPerSecond = archSrvStat.GetArchiveWriteBytesPerSecond();
                target.ArchiveWriteVideoFramesPerSecond = archSrvStat.GetArchiveWriteVideoFramesPerSecond();
                target.ArchiveWriteSoundFramesPerSecond = archSrvStat.GetArchiveWriteSoundFramesPerSecond();
                target.IsErrorInFramesSaving = archSrvStat.IsErrorInFramesSaving();
                target.IsErrorInDbSaving = archSrvStat.IsErrorInDbSaving();
                target.IsErrorInAllDrivesCorrupted = archSrvStat.IsErrorInAllDrivesCorrupted();
                target.ArchiveWritingDriveTypes = archSrvStat.GetArchiveWritingDriveTypes();
            }
            
        }
        catch (Exception ex)
        {
            LoggerFactory.LogException(ex, "fdoidfodfkd");
        }

        // Kept in its own try so that a failure reading the config or archive status does not
        // prevent the cached drive list from being reported.
        try
        {
            ServerSettings settings = GlobalSettings.ServerSettings;
            if (settings != null)
            {
                List<ArchiveDriveSettings> cache = settings.archiveDrivesList; 
                if(cache != null)
                    target.CachedLogicDrives = CachedLogicDrivesInfoExtractor.ConvertDrives(cache);
            }
        }
        catch (Exception ex)
        {
            LoggerFactory.LogException(ex, "fdifdidfiodfi");
        }
    }

}
