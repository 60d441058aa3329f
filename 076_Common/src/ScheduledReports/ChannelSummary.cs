using System;

/// <summary>A channel's counts over one interval of a scheduled report's period.</summary>
internal class ChannelSummary
{
    public DateTime StartTimeUtc { get; set; }

    public DateTime EndTimeUtc { get; set; }

    public long InCount { get; set; }

    public long OutCount { get; set; }

    public static ReportRecord ToReportRecord(ChannelSummary summary)
    {
        return new ReportRecord(summary.StartTimeUtc, summary.EndTimeUtc, summary.InCount, summary.OutCount);
    }
}
