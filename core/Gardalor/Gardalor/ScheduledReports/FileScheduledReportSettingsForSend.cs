using System;

namespace Gardalor.ScheduledReports
{
    /// <summary>
    /// Where a scheduled report of one analytic is written: the folder, and the analytic whose name
    /// starts the file names.
    /// </summary>
    public class FileScheduledReportSettingsForSend
    {
        public Guid AnalystId { get; set; }

        public string FilePath { get; set; }
    }
}
