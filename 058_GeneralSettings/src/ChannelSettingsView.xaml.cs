/*
 * Code-behind that, whenever the data context changes, casts the new context to
 * EventFilterViewModel and hands it the view's DeviceTree control.
 */
using System.Windows;
using System.Windows.Controls;
using GUISDK;

internal partial class ChannelSettingsView
{
    public ChannelSettingsView()
    {
        InitializeComponent();
    }

    private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        var viewModel = (EventFilterViewModel)e.NewValue;
        viewModel.SetDeviceTree(DeviceTree);
    }
}
