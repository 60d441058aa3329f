using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

/// <summary>
/// The hard-hat settings (a HardHatSettingsViewModel as DataContext): the alerts with their checks, the
/// buttons that add and delete alerts and edit the object sizes and the zone, the tracking mode and the
/// module's state.
/// </summary>
internal class HardHatSettingsView : UserControl
{
    public HardHatSettingsView()
    {
        var panel = new StackPanel { Margin = new Thickness(8) };
        var alerts = new ListBox { Height = 120, DisplayMemberPath = nameof(AlertItemViewModel.Name) };
        alerts.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(HardHatSettingsViewModel.Alerts)));
        alerts.SetBinding(Selector.SelectedItemProperty, new Binding(nameof(HardHatSettingsViewModel.SelectedAlert)) { Mode = BindingMode.TwoWay });
        panel.Children.Add(alerts);
        var selected = new StackPanel();
        selected.SetBinding(DataContextProperty, new Binding(nameof(HardHatSettingsViewModel.SelectedAlert)));
        var name = new TextBox();
        name.SetBinding(TextBox.TextProperty, new Binding(nameof(AlertItemViewModel.Name)) { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
        selected.Children.Add(name);
        selected.Children.Add(CheckBox(Localization.Strings.Plugins.HardHatDetection.NoHardhat, nameof(AlertItemViewModel.CheckHardHat)));
        selected.Children.Add(CheckBox(Localization.Strings.Plugins.HardHatDetection.NoSafetyVest, nameof(AlertItemViewModel.CheckSafetyVest)));
        selected.Children.Add(CheckBox(Localization.Strings.Plugins.HardHatDetection.WorkwearMissing, nameof(AlertItemViewModel.CheckClothesColor)));
        panel.Children.Add(selected);
        foreach (string command in new[]
                 {
                     nameof(HardHatSettingsViewModel.AddLineAlertCommand), nameof(HardHatSettingsViewModel.AddZoneAlertCommand),
                     nameof(HardHatSettingsViewModel.DeleteAlertCommand), nameof(HardHatSettingsViewModel.UpdateObjectSizesCommand),
                     nameof(HardHatSettingsViewModel.SetupDetectionZoneCommand),
                 })
        {
            var button = new Button { Content = command.Replace("Command", string.Empty), Margin = new Thickness(0, 4, 0, 0) };
            button.SetBinding(Button.CommandProperty, new Binding(command));
            panel.Children.Add(button);
        }
        panel.Children.Add(CheckBox(nameof(HardHatSettingsViewModel.UseAdvancedTracking), nameof(HardHatSettingsViewModel.UseAdvancedTracking)));
        var error = new TextBlock { TextWrapping = TextWrapping.Wrap };
        error.SetBinding(TextBlock.TextProperty, new Binding(nameof(HardHatSettingsViewModel.ErrorMessage)));
        panel.Children.Add(error);
        Content = panel;
    }

    private static CheckBox CheckBox(string text, string property)
    {
        var checkBox = new CheckBox { Content = text };
        checkBox.SetBinding(ToggleButton.IsCheckedProperty, new Binding(property) { Mode = BindingMode.TwoWay });
        return checkBox;
    }
}
