namespace Gardalor.ScheduledReports
{
    /// <summary>
    /// A built scheduled report: its form and a summary line; the concrete result holds the content.
    /// </summary>
    public interface IScheduledReportResult
    {
        ScheduledReportType ReportType { get; }

        string ResultSummary { get; }
    }
}
