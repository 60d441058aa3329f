using System.Windows.Controls;

namespace Gardalor.ScheduledReports
{
    /// <summary>
    /// An analyst client that is a scheduled report source: it gives the control that edits its report's settings.
    /// </summary>
    public interface IScheduledReportClient
    {
        UserControl CreateReportSettingsControl(IScheduledReportSettings reportSettings, IPluginClientToolSet pluginClientToolSet);
    }
}
