using System.Globalization;
using Gardalor.ScheduledReports;

/// <summary>The line that names a scheduled report: the analytic, its period and its channels.</summary>
internal static class ReportSummaryHelper
{
    public static string GetSummary(IScheduledReportSettings settings, string analyticName)
    {
        return string.Format(CultureInfo.CurrentCulture, "{0}: {1:g} - {2:g}, {3}", analyticName,
            settings.Period.StartTimeUtc.ToLocalTime(), settings.Period.EndTimeUtc.ToLocalTime(), settings.ChannelIds.Count);
    }
}
