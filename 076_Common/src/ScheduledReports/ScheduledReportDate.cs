using System;
using System.Collections.Generic;

/// <summary>What a scheduled report shows of one channel: its counts per interval of the period.</summary>
internal class ScheduledReportDate
{
    public ScheduledReportDate(Guid channelId, List<ChannelSummary> summaries)
    {
        ChannelId = channelId;
        Summaries = summaries;
    }

    public Guid ChannelId { get; }

    public List<ChannelSummary> Summaries { get; }
}
