using System;
using System.Windows;
using System.Windows.Controls;
using GUISDK;

namespace ActivityMonitoring.Client.GUI.Report
{
    /// <summary>The staff activity report's settings: the period and, in the tree, the channels' zones to chart.</summary>
    public class StaffActivityReportSettingsControl : UserControl
    {
        private readonly DatePicker _start = new DatePicker { SelectedDate = DateTime.Today.AddDays(-1) };
        private readonly DatePicker _end = new DatePicker { SelectedDate = DateTime.Today.AddDays(1) };

        public StaffActivityReportSettingsControl()
        {
            var panel = new StackPanel { Margin = new Thickness(8) };
            panel.Children.Add(new TextBlock { Text = Localization.Strings.GUI.Report.From });
            panel.Children.Add(_start);
            panel.Children.Add(new TextBlock { Text = Localization.Strings.GUI.Report.To });
            panel.Children.Add(_end);
            panel.Children.Add(ChannelTree);
            Content = panel;
        }

        public ExtendedTree ChannelTree { get; } = new ExtendedTree();

        public DateTime StartTime => _start.SelectedDate ?? DateTime.Today;

        public DateTime EndTime => _end.SelectedDate ?? DateTime.Today;
    }
}
