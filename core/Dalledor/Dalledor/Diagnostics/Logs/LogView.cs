using System;
using System.Windows.Forms;

namespace Dalledor.Diagnostics.Logs
{
    /// <summary>A list of the log's records as they are written, newest last.</summary>
    public class LogView : ListBox
    {
        public LogView()
        {
            HorizontalScrollbar = true;
            IntegralHeight = false;
            LogManager.Record += OnRecord;
        }

        /// <summary>The log (appender) shown; "root" shows every log.</summary>
        public string AppenderName { get; set; } = "root";

        public int MaxRecords { get; set; } = 1000;

        private void OnRecord(object sender, LogRecord record)
        {
            if (AppenderName != "root" && !record.LogName.StartsWith(AppenderName, StringComparison.Ordinal))
                return;
            if (!IsHandleCreated)
                return;
            BeginInvoke(new Action(() =>
            {
                Items.Add($"{record.Time:HH:mm:ss} {record.Level} {record.LogName}: {record.Message}");
                while (Items.Count > MaxRecords)
                    Items.RemoveAt(0);
                TopIndex = Items.Count - 1;
            }));
        }

        protected override void Dispose(bool disposing)
        {
            LogManager.Record -= OnRecord;
            base.Dispose(disposing);
        }
    }
}
