/// <summary>The archive's drives: their capacity and use (bytes) and how long the archive could not write.</summary>
public class ArchiveSizeInfo
{
    private readonly int _deviceOfflineTimeSec;

    public ArchiveSizeInfo(long totalSize, long usedSize, int deviceOfflineTimeSec)
    {
        TotalSize = totalSize;
        UsedSize = usedSize;
        _deviceOfflineTimeSec = deviceOfflineTimeSec;
    }

    public long TotalSize { get; }

    public long UsedSize { get; }

    public int GetArchiveDeviceOfflineTime() => _deviceOfflineTimeSec;
}
