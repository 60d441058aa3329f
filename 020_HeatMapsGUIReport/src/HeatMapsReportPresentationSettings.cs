using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using GUISDK;
using HeatMaps.GUI.Report.Settings;

namespace HeatMaps.GUI.Report
{
    /// <summary>The heat maps report's settings: the channels, the days and the time of day from and to.</summary>
    public class HeatMapsReportPresentationSettings : UserControl
    {
        public HeatMapsReportPresentationSettings(HeatMapsReportSettingsViewModel viewModel)
        {
            DataContext = viewModel;
            var panel = new StackPanel { Margin = new Thickness(8) };
            panel.Children.Add(Date(Localization.Strings.Plugins.HeatMaps.From, nameof(HeatMapsReportSettingsViewModel.StartPeriod)));
            panel.Children.Add(Time(nameof(HeatMapsReportSettingsViewModel.TimeMinHours), nameof(HeatMapsReportSettingsViewModel.TimeMinMinutes)));
            panel.Children.Add(Date(Localization.Strings.Plugins.HeatMaps.HoursTo, nameof(HeatMapsReportSettingsViewModel.EndPeriod)));
            panel.Children.Add(Time(nameof(HeatMapsReportSettingsViewModel.TimeMaxHours), nameof(HeatMapsReportSettingsViewModel.TimeMaxMinutes)));
            panel.Children.Add(ChannelTree);
            Content = panel;
        }

        public ExtendedTree ChannelTree { get; } = new ExtendedTree();

        private static UIElement Date(string label, string property)
        {
            var panel = new StackPanel();
            panel.Children.Add(new TextBlock { Text = label });
            var picker = new DatePicker();
            picker.SetBinding(DatePicker.SelectedDateProperty, new Binding(property) { Mode = BindingMode.TwoWay });
            panel.Children.Add(picker);
            return panel;
        }

        private static UIElement Time(string hours, string minutes)
        {
            var panel = new StackPanel { Orientation = Orientation.Horizontal };
            foreach (string property in new[] { hours, minutes })
            {
                var box = new TextBox { Width = 40 };
                box.SetBinding(TextBox.TextProperty, new Binding(property) { Mode = BindingMode.TwoWay });
                panel.Children.Add(box);
            }
            return panel;
        }
    }
}
