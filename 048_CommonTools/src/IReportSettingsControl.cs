/*
 * Scheduled-report settings control: raises change events, reports validity, returns settings and
 * accepts a report period.
 */
using System;
using Gardalor.ScheduledReports;

public interface IReportSettingsControl
{
    event Action<IScheduledReportCapability> CapabilityChanged;
    event Action ReportSettingsChanged;

    bool IsValid { get; }

    IScheduledReportCapability Capability { get; }

    IScheduledReportSettings GetReportSettings();

    void SetReportPeriod(TimeSpan period);
}
