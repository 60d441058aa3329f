/*
 * Carries chart items and a summary as a result of the HtmlChart report type.
 */
using System.Collections.Generic;
using System.Linq;

namespace Gardalor.ScheduledReports.ReportResults
{
    public class ChartReportResult : IScheduledReportResult
    {
        public ChartReportResult(List<ChartItem> charts, string resultSummary)
        {
            // ToList copies the caller's list, so later changes to it don't show here; null stays
            // null.
            Charts = charts != null ? charts.ToList() : null;
            ResultSummary = resultSummary;
        }

        public ScheduledReportType ReportType { get { return ScheduledReportType.HtmlChart; } }
        public List<ChartItem> Charts { get; }
        public string ResultSummary { get; }
    }
}
