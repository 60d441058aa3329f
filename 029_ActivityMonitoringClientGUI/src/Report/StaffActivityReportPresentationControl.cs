using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;

namespace ActivityMonitoring.Client.GUI.Report
{
    /// <summary>The built staff activity report: a line of activity per zone, and the button that exports it to HTML.</summary>
    public class StaffActivityReportPresentationControl : UserControl
    {
        public StaffActivityReportPresentationControl()
        {
            var export = new Button { Content = Localization.Strings.GUI.Report.ExportHtml, HorizontalAlignment = HorizontalAlignment.Right };
            export.Click += (sender, e) => ExportOn?.Invoke(Localization.Strings.Plugins.ActivityMonitoring.PluginName + ".html", "HTML|*.html");
            DockPanel.SetDock(export, Dock.Top);
            ReportContent.Children.Add(export);
            ReportContent.Children.Add(LineChart);
            Content = ReportContent;
        }

        /// <summary>The user asked for the export: the file name offered and the save dialog's filter.</summary>
        public event Action<string, string> ExportOn;

        public Chart LineChart { get; } = new Chart();

        public DockPanel ReportContent { get; } = new DockPanel();
    }
}
