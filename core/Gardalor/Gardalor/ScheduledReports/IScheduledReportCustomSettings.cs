using System;

namespace Gardalor.ScheduledReports
{
    /// <summary>
    /// A report source's own settings control in the scheduled report editor.
    /// </summary>
    public interface IScheduledReportCustomSettings
    {
        event Action<IScheduledReportCapability> CapabilityChanged;

        event Action SettingsChanged;

        IScheduledReportCapability Capability { get; }

        bool AreSettingsValid { get; }

        IScheduledReportSettings GetReportSettings();

        void SetReportPeriod(TimeSpan period);
    }
}
