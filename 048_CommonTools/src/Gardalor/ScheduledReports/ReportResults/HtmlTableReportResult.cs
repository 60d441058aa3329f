/*
 * Carries HTML-formatted strings and a summary as a result of the HtmlTable report type.
 */
using System.Collections.Generic;
using System.Linq;

namespace Gardalor.ScheduledReports.ReportResults
{
    public class HtmlTableReportResult : IScheduledReportResult
    {
        public HtmlTableReportResult(List<string> htmlFormattedStrings, string resultSummary)
        {
            // The caller's list is copied with ToList, so later changes to it don't show; a null
            // list stays null.
            HtmlFormattedStrings = htmlFormattedStrings != null ? htmlFormattedStrings.ToList() : null;
            ResultSummary = resultSummary;
        }

        public ScheduledReportType ReportType { get { return ScheduledReportType.HtmlTable; } }
        public List<string> HtmlFormattedStrings { get; }
        public string ResultSummary { get; }
    }
}
