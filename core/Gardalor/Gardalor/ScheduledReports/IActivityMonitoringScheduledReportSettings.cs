using System;
using System.Collections.Generic;

namespace Gardalor.ScheduledReports
{
    /// <summary>Settings of a report that covers zones of the channels (activity monitoring) rather than whole channels.</summary>
    public interface IActivityMonitoringScheduledReportSettings : IScheduledReportSettings
    {
        List<Guid> ZoneIds { get; set; }
    }
}
