/*
 * Builds a settings control from report settings and a plugin tool set.
 */
using Gardalor;
using Gardalor.ScheduledReports;

public interface IReportSettingsControlFactory
{
    IReportSettingsControl CreateReportSettingsControl(IScheduledReportSettings reportSettings, IPluginClientToolSet pluginClientToolSet);
}
