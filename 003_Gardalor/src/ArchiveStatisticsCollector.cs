/*
 * Turns cumulative archive counters into per-call statistics. Each GetStatistics call reads the
 * current counters, records their difference from the values saved on the previous call, then
 * saves the current values. On the first call the saved values are zero, so it reports the full
 * totals.
 */
using System;

public class ArchiveStatisticsCollector : StatisticsCollectorBase
{
    /// <summary>
    /// May be null; device offline time is then counted as 0.
    /// </summary>
    private readonly ArchiveDriveSource _driveSource;
    private int _recordingTimeError;
    private int _trackAccessErrors;
    private int _syncLossTimeMs;
    private int _deviceOfflineTimeSec;
    private int _archiveDataCriticalSec;

    public ArchiveStatisticsCollector(ArchiveDriveSource driveSource)
    {
        _driveSource = driveSource;
    }

    public ArchiveStatistics GetStatistics()
    {
        ArchiveStatistics statistics = new ArchiveStatistics();
        try
        {
            int recordingTimeError = Performance.RecordingTimeError;
            int trackAccessErrors = Performance.TrackAccessErrors;
            int syncLossTimeMs = Performance.GetSyncLossTimeMs();
            ArchiveSizeInfo driveInfo = _driveSource?.GetDiskInfoArchive();
            int recordingTimeErrorDelta = recordingTimeError - _recordingTimeError;
            int deviceOfflineTimeSec = driveInfo == null ? 0 : driveInfo.GetArchiveDeviceOfflineTime();
            // Uses the previous offline time minus the current one, plus the recording-error
            // delta. For example, with previous offline 10, current 4 and delta 2 the result is 8.
            int saveErrorFrame = _deviceOfflineTimeSec - deviceOfflineTimeSec + recordingTimeErrorDelta;
            int archiveDataCriticalSec = ArchiveDriveSource.ArchiveDataCriticalSec;
            int trackAccessErrorsDelta = trackAccessErrors - _trackAccessErrors;
            int syncLossTimeMsDelta = syncLossTimeMs - _syncLossTimeMs;
            int archiveDataCriticalSecDelta = archiveDataCriticalSec - _archiveDataCriticalSec;
            statistics.Record(syncLossTimeMsDelta, recordingTimeErrorDelta, trackAccessErrorsDelta, saveErrorFrame, archiveDataCriticalSecDelta);
            // The baselines are updated only after Record succeeds. If anything above throws, the
            // old baselines remain, so the next call covers both intervals, and this call returns
            // statistics with nothing recorded.
            _recordingTimeError = recordingTimeError;
            _trackAccessErrors = trackAccessErrors;
            _syncLossTimeMs = syncLossTimeMs;
            _deviceOfflineTimeSec = deviceOfflineTimeSec;
            _archiveDataCriticalSec = archiveDataCriticalSec;
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "Error when calculating the statistics of the work of the archive");
        }

        return statistics;
    }
}
