using System.Collections.Generic;
using Gardalor.ScheduledReports;

namespace FaceRecognition.Client.ScheduledReports
{
    /// <summary>The forms a scheduled face report takes: the face event list as CSV or as a spreadsheet.</summary>
    internal class FaceScheduledReportCapability : IScheduledReportCapability
    {
        public IEnumerable<ScheduledReportType> AvailableReportTypes => new[] { ScheduledReportType.Csv, ScheduledReportType.Xlsx };
    }
}
