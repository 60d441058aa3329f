using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.Config.ConfigProviding;
using Gardalor.RealTimeFrameProviding;

/// <summary>
/// How the server's disk archive (ServerArchive) stands, for the server's info: what it keeps (the time
/// range of each channel, from its files' headers), its size, how fast it writes (the growth of its used
/// size between two asks; the frames recorded in the last ten seconds) and whether it fails to write. It
/// is the archive status of the server's state (GlobalSettings) from its creation at the server's start.
/// </summary>
public class ServerArchiveStatus : IService, IArchiveStatus
{
    private const int FramesWindowSeconds = 10;

    private readonly ServerArchive _serverArchive;
    private readonly IServerSettingsCache _serverSettingsCache;
    private readonly object _sync = new object();
    private long _lastUsedSize;
    private DateTime _lastUsedSizeTime;

    public ServerArchiveStatus(ServerArchive serverArchive, IServerSettingsCache serverSettingsCache)
    {
        _serverArchive = serverArchive;
        _serverSettingsCache = serverSettingsCache;
        GlobalSettings.ArchiveStatus = this;
    }

    /// <summary>The server keeps its main archive only.</summary>
    public bool GetServerInfoMultiPlex_50(bool withChannels, Gardalor.Archiving.ArchiveTypes archiveType, out ArchiveServerInfo info)
    {
        ArchiveDriveSource archive = _serverArchive.Archive;
        info = null;
        if (archive == null || archiveType != Gardalor.Archiving.ArchiveTypes.Main)
        {
            return false;
        }
        info = new ArchiveServerInfo { AvailableArchiveTypes = { Gardalor.Archiving.ArchiveTypes.Main } };
        if (withChannels)
        {
            List<FileArchive> files = archive.GetFiles();
            foreach (Guid channelId in files.SelectMany(file => file.Header.ChannelsGuids).Distinct())
            {
                List<FileArchive> channelFiles = files.Where(file => file.Header.ChannelsGuids.Contains(channelId)).ToList();
                info.ChannelsInfo.Add(new ChannelInfo(channelId, archive.ArchiveConfig.ArchiveId)
                {
                    FirstFrameTime = channelFiles.Min(file => file.Header.MinDateTime),
                    LastFrameTime = channelFiles.Max(file => file.Header.MaxDateTime)
                });
            }
        }
        return true;
    }

    public DateTime? GetLatestRecordTime()
    {
        return _serverArchive.Archive?.GetFiles().Max(file => file.Header.MaxDateTime);
    }

    public long GetTotalArchiveSizeInMb()
    {
        ArchiveDriveSource archive = _serverArchive.Archive;
        return archive == null ? 0 : archive.GetDiskInfoArchive().UsedSize / (1024 * 1024);
    }

    /// <summary>The growth of the archive's used size per second since the last ask (0 at the first).</summary>
    public long GetArchiveWriteBytesPerSecond()
    {
        ArchiveDriveSource archive = _serverArchive.Archive;
        if (archive == null)
        {
            return 0;
        }
        long usedSize = archive.GetDiskInfoArchive().UsedSize;
        lock (_sync)
        {
            DateTime now = DateTime.UtcNow;
            double seconds = (now - _lastUsedSizeTime).TotalSeconds;
            long rate = _lastUsedSizeTime == default(DateTime) || seconds <= 0 ? 0 : (long)(Math.Max(0, usedSize - _lastUsedSize) / seconds);
            _lastUsedSize = usedSize;
            _lastUsedSizeTime = now;
            return rate;
        }
    }

    public double GetArchiveWriteVideoFramesPerSecond()
    {
        return CountRecentFrames(frame => frame.IsVideoFrame()) / (double)FramesWindowSeconds;
    }

    public double GetArchiveWriteSoundFramesPerSecond()
    {
        return CountRecentFrames(frame => frame.IsSoundFrame()) / (double)FramesWindowSeconds;
    }

    /// <summary>The archive could not write a frame (no drive with room took it) and has not written one since.</summary>
    public bool IsErrorInFramesSaving()
    {
        ArchiveDriveSource archive = _serverArchive.Archive;
        return archive != null && archive.GetDiskInfoArchive().GetArchiveDeviceOfflineTime() > 0;
    }

    /// <summary>The disk archive keeps its index in its own files: no database is written.</summary>
    public bool IsErrorInDbSaving()
    {
        return false;
    }

    /// <summary>The settings name archive drives and none of them could be taken into the archive.</summary>
    public bool IsErrorInAllDrivesCorrupted()
    {
        ArchiveDriveSource archive = _serverArchive.Archive;
        int drives = _serverSettingsCache.GetCachedServerSettings()?.archiveDrivesList?.Count ?? 0;
        return archive != null && drives > 0 && archive.Volumes.Count == 0;
    }

    public ArchiveWritingDriveTypes GetArchiveWritingDriveTypes()
    {
        ArchiveDriveSource archive = _serverArchive.Archive;
        return archive != null && archive.Volumes.Any() ? ArchiveWritingDriveTypes.MainDisks : ArchiveWritingDriveTypes.NewDisks;
    }

    private int CountRecentFrames(Func<RawFrameWrapper, bool> isCounted)
    {
        ArchiveDriveSource archive = _serverArchive.Archive;
        if (archive == null)
        {
            return 0;
        }
        DateTime from = DateTime.UtcNow.AddSeconds(-FramesWindowSeconds);
        return archive.GetChannels().Sum(channelId => archive.ReadFrames(channelId, from, true).Count(isCounted));
    }
}
