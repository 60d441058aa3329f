/*
 * Holds the size figures and settings of one archive volume, and works out free space from the
 * current size of the directory when a path is set.
 */
using Gardalor.Archiving;
using Gardalor.NewArchive;
using Gardalor.Util;

public class ArchiveVolumeInfo
{
    public ArchiveLogicDriveConfig DriveConfig;
    private long _usedSize;
    private long _totalSize;
    private readonly bool _isPrimary;
    private readonly ArchiveTypes _archiveType;
    public long ReservedSize;

    public long UsedSize
    {
        get { return _usedSize; }
        set { _usedSize = value; }
    }

    public long TotalSize
    {
        get { return _totalSize; }
        set { _totalSize = value; }
    }

    public string DirectoryPath { get; set; } = string.Empty;

    /// <summary>
    /// With no DirectoryPath, returns TotalSize without touching the disk. Otherwise it subtracts
    /// the directory's size, for example 1000 − 300 = 700, and the result goes negative if the
    /// directory is larger than TotalSize.
    /// </summary>
    public long GetFreeSpace()
    {
        if (string.IsNullOrEmpty(DirectoryPath))
        {
            return TotalSize;
        }

        return TotalSize - DirectoryHelper.GetDirectorySize(DirectoryPath, true);
    }

    public long FileSizeLimit
    {
        get { return _fileSizeLimit; }
        set { _fileSizeLimit = value; }
    }

    public bool IsPrimary => _isPrimary;

    public ArchiveTypes ArchiveType => _archiveType;

    public long MaxArchiveSize { get; set; }

    /// <summary>
    /// Defaults to 256 MB, or 268,435,456 bytes.
    /// </summary>
    private long _fileSizeLimit = 1024 * 1024 * 256;

    public ArchiveVolumeInfo(ArchiveLogicDriveConfig logicDriveConfig, long usedSize, long maxSize, bool isPrimary, ArchiveTypes archiveType)
    {
        DriveConfig = logicDriveConfig;
        _usedSize = usedSize;
        MaxArchiveSize = maxSize;
        _isPrimary = isPrimary;
        _archiveType = archiveType;
    }
}
