using System.Threading;

/// <summary>The archive's running error counters since the program started.</summary>
internal static class Performance
{
    private static int _recordingTimeError;
    private static int _trackAccessErrors;
    private static int _syncLossTimeMs;

    /// <summary>Frames the archive could not record.</summary>
    public static int RecordingTimeError => _recordingTimeError;

    /// <summary>Track searches that failed on the archive's database.</summary>
    public static int TrackAccessErrors => _trackAccessErrors;

    public static int GetSyncLossTimeMs() => _syncLossTimeMs;

    public static void AddRecordingTimeError() => Interlocked.Increment(ref _recordingTimeError);

    public static void AddSyncLossTime(int ms) => Interlocked.Add(ref _syncLossTimeMs, ms);
}
