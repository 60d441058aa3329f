using System;
using System.Collections.Generic;
using Gardalor.Action_;

namespace Gardalor.ScheduledReports
{
    /// <summary>
    /// Settings of one scheduled report, written by a report source's settings control: the channels it
    /// covers, the report's form, the period it covers and the daily time windows within it.
    /// </summary>
    public interface IScheduledReportSettings
    {
        List<Guid> ChannelIds { get; set; }

        List<TimeInterval> Intervals { get; set; }

        ScheduledReportType ScheduledReportType { get; set; }

        ReportPeriod Period { get; set; }
    }
}
