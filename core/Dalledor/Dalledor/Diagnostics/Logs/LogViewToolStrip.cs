using System.Linq;
using System.Windows.Forms;

namespace Dalledor.Diagnostics.Logs
{
    /// <summary>The tool bar of a log view: clears it, copies its records.</summary>
    public class LogViewToolStrip : ToolStrip
    {
        public LogViewToolStrip()
        {
            Items.Add("Clear", null, (s, e) => LogView?.Items.Clear());
            Items.Add("Copy", null, (s, e) =>
            {
                if (LogView != null && LogView.Items.Count != 0)
                    Clipboard.SetText(string.Join("\r\n", LogView.Items.Cast<object>()));
            });
        }

        public LogView LogView { get; set; }
    }
}
