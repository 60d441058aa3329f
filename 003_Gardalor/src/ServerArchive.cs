using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.Config.ConfigProviding;
using Gardalor.RealTimeFrameProviding;

/// <summary>
/// The server's video archive: at its start it loads the archive's configuration
/// (<data folder>/ArchiveConfig.xml, made with a new id when missing), finds the logical drives of
/// the server's settings (ArchiveHelper; a drive with no id gets its archive folder and
/// ArchiveLogicDrive.xml) and adds them to the disk archive (ArchiveDriveSource). It makes the
/// receivers that play a channel's archive and answers the fragments of a channel (one fragment
/// from the first to the last video frame of the range), and records the frames handed to it.
/// </summary>
public class ServerArchive : IService, IStartable, ArchiveFramesReceiverFactory, IFragmentsReceiver, IHoleSizeProvider
{
    /// <summary>The archive's main ring.</summary>
    public static readonly Guid MainRingId = new Guid("4f0d9a2e-3c1b-4a8e-9d27-6b5e1f0c8a31");

    private readonly IServerSettingsCache _serverSettingsCache;
    private ArchiveDriveSource _archive;
    private BackupManager _backupManager;

    public ServerArchive(IServerSettingsCache serverSettingsCache, ILicenseParametersReader licenseParametersReader, CoreEventsDistributor coreEventsDistributor)
    {
        CoreEventDispatcher.Distributor = coreEventsDistributor;
        _serverSettingsCache = serverSettingsCache;
        EditionInfo.LicenseReader = licenseParametersReader;
    }

    public static string ArchiveConfigPath => Path.Combine(AppDataPaths.DataFolder, "ArchiveConfig.xml");

    /// <summary>The disk archive, once started.</summary>
    public ArchiveDriveSource Archive => _archive;

    public void Start()
    {
        ArchiveConfig archiveConfig = ArchiveConfig.Deserialize(ArchiveConfigPath, ArchiveConfigPath);
        if (archiveConfig == null)
        {
            archiveConfig = new ArchiveConfig(ArchiveConfigPath, Guid.NewGuid());
            ArchiveHelper.LoadArchiveGuidFromOldVerConf(archiveConfig);
            Gardalor.Util.XmlConfigFile.Write(archiveConfig, ArchiveConfigPath);
        }
        List<ArchiveDriveSettings> drives = _serverSettingsCache.GetCachedServerSettings()?.archiveDrivesList ?? new List<ArchiveDriveSettings>();
        var driveService = new ArchiveDriveService();
        var foundDriveGuids = new List<Guid>();
        var foundDriveNames = new List<string>();
        ArchiveHelper.PrintDrivesInfo(driveService);
        ArchiveHelper.LoadLogicDrivesConfigs(driveService, drives, drives, foundDriveGuids, foundDriveNames, archiveConfig, MainRingId);
        var archive = new ArchiveDriveSource(archiveConfig);
        ArchiveHelper.LoadLogicDrivesFromDisks(archive, this, drives, drives, foundDriveGuids, foundDriveNames, archiveConfig, MainRingId);
        _archive = archive;
        _backupManager = new BackupManager(new GbakDatabaseBackup(archive, archiveConfig, driveService), archive);
        _backupManager.Start();
    }

    public void Stop()
    {
        _backupManager?.StopAndJoin(5000);
        _archive?.Stop(5000);
    }

    /// <summary>Records the channel's frame; false when no drive of the archive takes it.</summary>
    public bool Record(Guid channelId, string channelName, RawFrameWrapper frame)
    {
        return _archive != null && _archive.WriteFrame(channelId, channelName, frame);
    }

    public ArchiveFramesReceiverBase GetFramesReceiver(ArchiveFramesReceiverParams receiverParams, FramesDistributor framesDistributor,
        int maxBufferedVideoFrames, User user = null, ServerUrls forceServerUrls = null)
    {
        return new DiskArchiveFramesReceiver(receiverParams, framesDistributor, maxBufferedVideoFrames, _archive);
    }

    public IFragmentsReceiver CreateFragmentsReceiver(AuthInfo authInfo)
    {
        return this;
    }

    public List<VideoFragment> GetOriginalFragments(Guid srcId, DateTime fromTime, DateTime toTime, int maxObjectsNum, AuthInfo authInfo)
    {
        List<DateTime> times = _archive.GetFrameTimes(srcId, fromTime, toTime);
        var fragments = new List<VideoFragment>();
        if (times.Any() && maxObjectsNum > 0)
        {
            fragments.Add(new VideoFragment(Guid.NewGuid(), new FrameLink(srcId, times.First(), null), new FrameLink(srcId, times.Last(), null), FragmentTypes.Default));
        }
        return fragments;
    }

    /// <summary>Every channel counts gaps up to the archive configuration's limit in its depth.</summary>
    public double GetArchiveMaxHoleSizeForDeepnessCalculationInDays(Guid channelId)
    {
        return _archive?.ArchiveConfig.ArchiveMaxHoleSizeForDeepnessCalculationInDays ?? 1;
    }
}
