/*
 * Carries workbook bytes and a summary as a result of the Xlsx report type.
 */
using System.Collections.Generic;
using System.Linq;

namespace Gardalor.ScheduledReports.ReportResults
{
    public class XlsxReportResult : IScheduledReportResult
    {
        public XlsxReportResult(List<byte[]> booksBytes, string resultSummary)
        {
            // Only the list is copied, not the arrays in it; a null list makes ToList throw
            // ArgumentNullException.
            XlsxBytes = booksBytes.ToList();
            ResultSummary = resultSummary;
        }

        public ScheduledReportType ReportType { get { return ScheduledReportType.Xlsx; } }
        public List<byte[]> XlsxBytes { get; }
        public string ResultSummary { get; }
    }
}
