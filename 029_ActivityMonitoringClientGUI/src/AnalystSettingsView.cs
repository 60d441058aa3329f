using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using GUISDK;
using GUISDK.Controls;

namespace ActivityMonitoring.Client.GUI
{
    /// <summary>
    /// The staff activity settings (an AnalystSettingsViewModel as DataContext): the zones drawn in the
    /// zone editor, the zone chosen and its idle time in hours, minutes and seconds.
    /// </summary>
    public class AnalystSettingsView : UserControl
    {
        public AnalystSettingsView()
        {
            var panel = new DockPanel { Margin = new Thickness(8) };
            var zones = new ListBox { Width = 160, DisplayMemberPath = "Name" };
            zones.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(AnalystSettingsViewModel.ZonesList)));
            zones.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedIndexProperty, new Binding(nameof(AnalystSettingsViewModel.SelectedIndex)) { Mode = BindingMode.TwoWay });
            var time = new StackPanel { Orientation = Orientation.Horizontal };
            time.Children.Add(Spin(nameof(AnalystSettingsViewModel.InactiveHours)));
            time.Children.Add(Spin(nameof(AnalystSettingsViewModel.InactiveMinutes)));
            time.Children.Add(Spin(nameof(AnalystSettingsViewModel.InactiveSeconds)));
            var left = new StackPanel();
            left.Children.Add(zones);
            left.Children.Add(time);
            DockPanel.SetDock(left, Dock.Left);
            panel.Children.Add(left);
            var editor = new ZoneEditorView();
            editor.SetBinding(DataContextProperty, new Binding(nameof(AnalystSettingsViewModel.ZoneEditorVm)));
            panel.Children.Add(editor);
            Content = panel;
        }

        private static SpinEditor Spin(string value)
        {
            var spin = new SpinEditor { Width = 60 };
            spin.SetBinding(SpinEditor.ValueProperty, new Binding(value) { Mode = BindingMode.TwoWay });
            return spin;
        }
    }
}
