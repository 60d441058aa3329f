using System.Collections.Generic;

namespace Gardalor.ScheduledReports
{
    /// <summary>
    /// The report forms a report source can produce.
    /// </summary>
    public interface IScheduledReportCapability
    {
        IEnumerable<ScheduledReportType> AvailableReportTypes { get; }
    }
}
