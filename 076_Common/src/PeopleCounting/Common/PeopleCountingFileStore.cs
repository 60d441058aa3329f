using System;

public partial class PeopleCountingFileStore
{
    /// <summary>
    /// The file is this camera's and covers the period the time (UTC) falls in: its name's period start
    /// and the time, both local, lie in the same period.
    /// </summary>
    private bool IsFileForTime(string filePath, DateTime time)
    {
        DateTime? fileTime = ParseFileTime(filePath);
        return fileTime.HasValue && !IsTimeExceeded(time.ToLocalTime(), fileTime.Value, _unloadPeriod);
    }
}
