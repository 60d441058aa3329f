namespace Gardalor.ScheduledReports
{
    /// <summary>
    /// The form a scheduled report result takes; the sender writes each form its own way.
    /// </summary>
    public enum ScheduledReportType
    {
        Blank,
        Csv,
        Xlsx,
        Html,
        HtmlTable,
        HtmlChart,
    }
}
