/*
 * Code-behind for the channel settings view. Whenever its data context changes to a
 * ChannelSettingsViewModel, it hands that view model the view's DeviceTree control.
 */
using System.Windows;
using System.Windows.Controls;
using GUISDK;
using Gardalor.GUI.Action_;

/// <summary>
/// Interaction logic for ChannelSpecificSettingsView.xaml
/// </summary>
internal partial class ChannelSpecificSettingsView
{
    public ChannelSpecificSettingsView()
    {
        InitializeComponent();
    }

    private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        // Any other data context, including null when the context is cleared, is ignored.
        var vm = e.NewValue as ChannelSettingsViewModel;
        if (vm == null)
            return;
        vm.SetDeviceTree(DeviceTree);
    }
}
