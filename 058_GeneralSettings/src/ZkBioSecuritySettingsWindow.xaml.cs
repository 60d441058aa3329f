/// <summary>
/// The ZKBio Security settings window: the connection section edits and tests the general settings,
/// the filter section (the object tree) the channel's settings.
/// </summary>
internal partial class ZkBioSecuritySettingsWindow : System.Windows.Window
{
    public ZkBioSecuritySettingsWindow(ConnectionTestViewModel connectionTestVm, EventFilterViewModel eventFilterVm)
    {
        InitializeComponent();
        ConnectionSection.DataContext = connectionTestVm;
        FilterSection.DataContext = eventFilterVm;
    }

    private void OnOkClick(object sender, System.Windows.RoutedEventArgs e)
    {
        DialogResult = true;
    }
}
