using System;
using System.Collections.Generic;

namespace ActivityMonitoring.Common
{
    /// <summary>The built report: each channel's zones with their activity over the period.</summary>
    public class StaffActivityReportData
    {
        public StaffActivityReportData(DateTime start, DateTime end, Dictionary<Guid, Dictionary<Guid, ActivityMonitoringReportData>> reportData)
        {
            Start = start;
            End = end;
            ReportData = reportData;
        }

        public DateTime Start { get; }

        public DateTime End { get; }

        /// <summary>By channel id, then by zone id.</summary>
        public Dictionary<Guid, Dictionary<Guid, ActivityMonitoringReportData>> ReportData { get; }
    }
}
