using System.Threading;
using System.Threading.Tasks;

namespace Gardalor.ScheduledReports
{
    /// <summary>
    /// Delivers a built scheduled report the way its settings say (to a folder, by mail, ...).
    /// </summary>
    public interface IScheduledReportSender<in TSettingsForSend>
    {
        Task SendAsync(IScheduledReportResult report, TSettingsForSend settingsForSend, CancellationToken token);
    }
}
