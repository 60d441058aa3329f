/// <summary>How the archive's work went since the last report: the error counts and times of the period.</summary>
public class ArchiveStatistics
{
    public int SyncLossTimeMs { get; private set; }

    public int RecordingTimeErrors { get; private set; }

    public int TrackAccessErrors { get; private set; }

    public int SaveErrorFrames { get; private set; }

    public int ArchiveDataCriticalSec { get; private set; }

    public void Record(int syncLossTimeMs, int recordingTimeErrors, int trackAccessErrors, int saveErrorFrames, int archiveDataCriticalSec)
    {
        SyncLossTimeMs = syncLossTimeMs;
        RecordingTimeErrors = recordingTimeErrors;
        TrackAccessErrors = trackAccessErrors;
        SaveErrorFrames = saveErrorFrames;
        ArchiveDataCriticalSec = archiveDataCriticalSec;
    }
}
