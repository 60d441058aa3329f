using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Gardalor.Archiving;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;

/// <summary>
/// The archive over its logical drives. Each drive keeps its archive files in its "files" folder
/// (FileArchive, records one after another from 1 MiB on, the header in the side files) and its
/// databases in "db"; the drives and files are registered through the drive's ArchiveFileManager
/// with the archive's ArchiveDatabase. Frames are written to the current file of the first drive
/// that takes them, a new file being made when one is full; a channel's frames are read back in
/// time order from every file that holds the channel.
/// </summary>
public class ArchiveDriveSource : IArchiveFilePathResolver, IBackupSource
{
    /// <summary>Seconds the archive's data was in a critical state (no drive could take a write).</summary>
    public static int ArchiveDataCriticalSec;

    private const long DataStartPosition = 1024 * 1024;

    private readonly object _sync = new object();
    private readonly ArchiveDatabase _database = new ArchiveDatabase();
    private readonly Dictionary<Guid, ArchiveFileManager> _managers = new Dictionary<Guid, ArchiveFileManager>();
    private readonly Dictionary<Guid, string> _channelNames = new Dictionary<Guid, string>();
    private readonly Dictionary<Guid, FileArchive> _currentFiles = new Dictionary<Guid, FileArchive>();
    private DateTime? _lastWriteFailure;

    public ArchiveDriveSource(ArchiveConfig archiveConfig)
    {
        ArchiveConfig = archiveConfig;
    }

    public ArchiveConfig ArchiveConfig { get; private set; }

    public IHoleSizeProvider HoleSizeProvider { get; private set; }

    /// <summary>The largest archive file a drive gets (bytes), as InitializeNewArchive set it.</summary>
    public long FileSizeLimit { get; private set; } = 1024L * 1024L * 16L;

    public bool IsReadOnly { get; private set; }

    /// <summary>The drives in the archive, with their settings.</summary>
    public List<ArchiveVolumeInfo> Volumes => _database.GetVolumes();

    /// <summary>
    /// Adds a logical drive: its folders are made (unless read-only) and the archive files already
    /// in its "files" folder are registered.
    /// </summary>
    public bool AddLogicDrive(ArchiveLogicDriveConfig driveConfig, long minFreeSpace, long maxArchiveSize, bool isCreate, bool enableDatabase, bool duplicate)
    {
        lock (_sync)
        {
            var manager = new ArchiveFileManager(driveConfig.ArchiveLogicDriveId, new ArchiveCatalog(driveConfig), _database);
            if (!manager.InitializeStorage(driveConfig, minFreeSpace, maxArchiveSize, isCreate, !duplicate, false))
            {
                return false;
            }
            ArchiveVolumeInfo volume;
            _database.TryGetVolumeInfo(driveConfig.ArchiveLogicDriveId, out volume);
            volume.FileSizeLimit = FileSizeLimit;
            _managers[driveConfig.ArchiveLogicDriveId] = manager;
            string filesFolder = Path.Combine(driveConfig.ArchiveBaseDirectory, ArchiveFileManager.FilesDirectoryName);
            foreach (string path in Directory.GetFiles(filesFolder).Where(path => Path.GetExtension(path) == string.Empty))
            {
                AddFile(manager, path);
            }
            manager.IsReady = true;
            return true;
        }
    }

    /// <summary>Registers an archive file of a drive of the archive with its header; false when the drive is not in the archive.</summary>
    public bool AddFile(string fileName, Guid fileId, Guid logicDriveId, long? fileSize, ArchiveFileHeader header)
    {
        lock (_sync)
        {
            ArchiveFileManager manager;
            return _managers.TryGetValue(logicDriveId, out manager) && manager.CreateArchiveFile(fileName, fileId, manager.FileId, false, true, fileSize, header);
        }
    }

    /// <summary>Registers an archive file of the drive; false when its header can't be read.</summary>
    private bool AddFile(ArchiveFileManager manager, string path)
    {
        Guid fileId;
        long? fileSize;
        ArchiveFileHeader header;
        if (!FileArchive.TryReadFileHeader(path, out fileId, out fileSize, out header))
        {
            return false;
        }
        foreach (ArchiveFileHeaderItem item in header.Items)
        {
            if (!string.IsNullOrEmpty(item.ChName))
            {
                _channelNames[item.SrcId] = item.ChName;
            }
        }
        return manager.CreateArchiveFile(Path.GetFileName(path), fileId, manager.FileId, false, true, fileSize, header);
    }

    /// <summary>
    /// Takes the archive's settings once its drives are added: the drives of the configuration, the
    /// depth rule, the size of new archive files and whether the archive is only read.
    /// </summary>
    public virtual void InitializeNewArchive(ArchiveConfig archiveConfig, List<ArchiveDriveSettings> drives, IHoleSizeProvider holeSizeProvider, long fileSizeLimit, bool isReadOnly, bool hasOldArchive)
    {
        lock (_sync)
        {
            ArchiveConfig = archiveConfig;
            HoleSizeProvider = holeSizeProvider;
            FileSizeLimit = fileSizeLimit;
            IsReadOnly = isReadOnly;
            foreach (ArchiveVolumeInfo volume in _database.GetVolumes())
            {
                volume.FileSizeLimit = fileSizeLimit;
            }
        }
    }

    public string GetChannelName(Guid channelId)
    {
        lock (_sync)
        {
            string name;
            return _channelNames.TryGetValue(channelId, out name) ? name : string.Empty;
        }
    }

    /// <summary>The archive files, oldest first.</summary>
    public List<FileArchive> GetFiles()
    {
        lock (_sync)
        {
            return _database.GetArchiveFiles(Guid.Empty).OfType<FileArchive>()
                .OrderBy(file => file.Header.MinDateTime ?? DateTime.MaxValue).ToList();
        }
    }

    /// <summary>The channels recorded in the archive.</summary>
    public List<Guid> GetChannels()
    {
        return GetFiles().SelectMany(file => file.Header.ChannelsGuids).Distinct().ToList();
    }

    /// <summary>
    /// Writes the channel's frame to the current archive file of a drive with room, making a new
    /// file when there is none or the current one is full; false when no drive takes it.
    /// </summary>
    public bool WriteFrame(Guid channelId, string channelName, RawFrameWrapper frame)
    {
        lock (_sync)
        {
            if (!IsReadOnly)
            {
                foreach (ArchiveFileManager manager in _managers.Values)
                {
                    if (WriteFrame(manager, channelId, channelName, frame))
                    {
                        return true;
                    }
                }
            }
            Performance.AddRecordingTimeError();
            if (!_lastWriteFailure.HasValue)
            {
                _lastWriteFailure = DateTime.UtcNow;
            }
            return false;
        }
    }

    private bool WriteFrame(ArchiveFileManager manager, Guid channelId, string channelName, RawFrameWrapper frame)
    {
        int size = ArchiveHeader.HEADER_SIZE + (frame.Data?.Length ?? 0);
        FileArchive file;
        if (!_currentFiles.TryGetValue(manager.FileId, out file) || !file.HasEnoughSpace(size))
        {
            if (file != null)
            {
                file.TryLock(true);
                file.TryCloseStreams(true);
            }
            Guid fileId = Guid.NewGuid();
            if (!manager.CreateArchiveFile(ArchiveFileBase.GuidToFileNamePart(fileId), fileId, manager.FileId, true, true, null, null))
            {
                return false;
            }
            file = (FileArchive)_database.GetArchiveFile(fileId);
            _currentFiles[manager.FileId] = file;
            if (!file.HasEnoughSpace(size))
            {
                return false;
            }
        }
        ArchivePos position = file.WriteRecord(new ArchiveRecord(channelId, frame));
        if (position == null)
        {
            return false;
        }
        ArchiveFileHeader header = file.Header;
        ArchiveFileHeaderItem item = header.GetHeaderItem_THREAD_UNSAFE(channelId);
        if (item == null)
        {
            item = new ArchiveFileHeaderItem { SrcId = channelId, ChName = channelName, ArchiveChannelType = ArchiveChannelType.Main };
            header.Items.Add(item);
        }
        if (frame.IsVideoFrame())
        {
            item.LastVideoFrameDateTime = frame.TimeStamp;
            if (!item.FirstIndependentFramePosition.HasValue && !frame.IsDependentFrame())
            {
                item.FirstIndependentFramePosition = position.Position;
                item.FirstIndependentFrameDateTime = frame.TimeStamp;
            }
        }
        else
        {
            item.LastAudioFrameDateTime = frame.TimeStamp;
        }
        if (!header.MinDateTime.HasValue || header.MinDateTime > frame.TimeStamp)
        {
            header.MinDateTime = frame.TimeStamp;
        }
        if (!header.MaxDateTime.HasValue || header.MaxDateTime < frame.TimeStamp)
        {
            header.MaxDateTime = frame.TimeStamp;
        }
        header.Changed = true;
        if (!string.IsNullOrEmpty(channelName))
        {
            _channelNames[channelId] = channelName;
        }
        _lastWriteFailure = null;
        return true;
    }

    /// <summary>
    /// Saves the headers of the files written to since the last save and closes their write streams
    /// (which flushes them; the next write opens the file again), so readers see their frames.
    /// </summary>
    public void Flush()
    {
        lock (_sync)
        {
            foreach (FileArchive file in _currentFiles.Values.Where(file => file.Header.Changed))
            {
                file.TryLock(true);
                file.TryCloseStreams(true);
            }
        }
    }

    /// <summary>
    /// The channel's frames of the given types from fromTime on, in time order, read record by record
    /// from every archive file that holds the channel (as the given archive type, when one is given).
    /// </summary>
    public IEnumerable<RawFrameWrapper> ReadFrames(Guid channelId, DateTime fromTime, bool sound, ArchiveChannelType? channelType = null)
    {
        Flush();
        foreach (FileArchive file in GetFiles())
        {
            ArchiveFileHeaderItem item = file.Header.GetHeaderItem_THREAD_UNSAFE(channelId);
            if (item == null || file.Header.MaxDateTime < fromTime || (channelType.HasValue && item.ArchiveChannelType != channelType.Value))
            {
                continue;
            }
            long position = DataStartPosition;
            long end = file.Header.FilePosition;
            while (position < end)
            {
                ArchiveHeader recordHeader = file.ReadArchiveHeader(position);
                if (recordHeader == null)
                {
                    break;
                }
                long next = position + ArchiveHeader.HEADER_SIZE + recordHeader.DataLength;
                if (recordHeader.ChannelId == channelId && recordHeader.TimeStamp >= fromTime
                    && (recordHeader.FrameType == FrameTypes.Video || sound))
                {
                    ArchiveRecord record = file.ReadRecord(new ArchiveIndexRecord(channelId, recordHeader.FrameType, recordHeader.TimeStamp, position), position);
                    if (record == null)
                    {
                        break;
                    }
                    yield return record.frame;
                }
                position = next;
            }
        }
    }

    /// <summary>The times of the channel's video frames from fromTime to toTime.</summary>
    public List<DateTime> GetFrameTimes(Guid channelId, DateTime fromTime, DateTime toTime)
    {
        return ReadFrames(channelId, fromTime, false).Select(frame => frame.TimeStamp).TakeWhile(time => time <= toTime).ToList();
    }

    /// <summary>Closes the files no one read or wrote lately (all of them with force).</summary>
    public void CloseIdleFiles(bool force)
    {
        foreach (FileArchive file in GetFiles())
        {
            file.TryCloseFile(force);
            file.TryCloseStreams(force);
        }
    }

    /// <summary>Saves the headers and closes every file.</summary>
    public void Stop(int timeoutMs)
    {
        Flush();
        CloseIdleFiles(true);
    }

    /// <summary>How long the archive has been unable to write (seconds), for the statistics.</summary>
    public ArchiveSizeInfo GetDiskInfoArchive()
    {
        lock (_sync)
        {
            int offlineSec = _lastWriteFailure.HasValue ? (int)(DateTime.UtcNow - _lastWriteFailure.Value).TotalSeconds : 0;
            return new ArchiveSizeInfo(_database.GetVolumes().Sum(volume => volume.TotalSize), _database.GetVolumes().Sum(volume => volume.UsedSize), offlineSec);
        }
    }

    /// <summary>The id of the archive's database for the time: one database per archive here.</summary>
    public Guid CalculateId(DateTime time, bool create, ArchiveTypes archiveType)
    {
        return ArchiveConfig.ArchiveId;
    }

    /// <summary>The drive that keeps the archive's databases: the first drive of the archive.</summary>
    public ArchiveLogicDriveConfig GetDriveByArchiveId(Guid archiveId)
    {
        return archiveId == ArchiveConfig.ArchiveId ? _database.GetVolumes().Select(volume => volume.DriveConfig).FirstOrDefault() : null;
    }

    /// <summary>The database files of the current archive, in the "db" folder of its drive.</summary>
    public IEnumerable<FileInfo> GetDatabaseFiles()
    {
        ArchiveLogicDriveConfig drive = GetDriveByArchiveId(ArchiveConfig.ArchiveId);
        if (drive == null)
        {
            return Enumerable.Empty<FileInfo>();
        }
        var folder = new DirectoryInfo(Path.Combine(drive.ArchiveBaseDirectory, ArchiveFileManager.DbDirectoryName));
        return folder.Exists ? folder.GetFiles(ArchiveConfig.ArchiveId.ToString("N") + ".*").Where(file => !file.Name.Contains(".BKP") && !file.Name.EndsWith(".delta")) : Enumerable.Empty<FileInfo>();
    }
}
