using System;

/// <summary>One line of a people-counting report: who went in and out between its start and end.</summary>
internal class ReportRecord
{
    public ReportRecord(DateTime startTimeUtc, DateTime endTimeUtc, long inCount, long outCount)
    {
        StartTimeUtc = startTimeUtc;
        EndTimeUtc = endTimeUtc;
        InCount = inCount;
        OutCount = outCount;
    }

    public DateTime StartTimeUtc { get; }

    public DateTime EndTimeUtc { get; }

    public long InCount { get; }

    public long OutCount { get; }
}
