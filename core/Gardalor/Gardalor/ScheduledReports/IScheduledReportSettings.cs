namespace Gardalor.ScheduledReports
{
    /// <summary>
    /// Settings of one scheduled report, written by a report source's settings control.
    /// </summary>
    public interface IScheduledReportSettings
    {
    }
}
