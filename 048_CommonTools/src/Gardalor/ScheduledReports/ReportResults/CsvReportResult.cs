/*
 * Carries the CSV reports of a Csv report result, together with a summary.
 */
using System.Collections.Generic;

namespace Gardalor.ScheduledReports.ReportResults
{
    public class CsvReportResult : IScheduledReportResult
    {
        public CsvReportResult(List<CsvReport> csvReports, string resultSummary)
        {
            // The list is copied; a null list makes the List constructor throw
            // ArgumentNullException.
            CsvReports = new List<CsvReport>(csvReports);
            ResultSummary = resultSummary;
        }

        public ScheduledReportType ReportType { get { return ScheduledReportType.Csv; } }
        public List<CsvReport> CsvReports { get; }
        public string ResultSummary { get; }
    }
}
