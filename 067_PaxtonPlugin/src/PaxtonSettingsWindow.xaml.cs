/// <summary>The Paxton settings dialog: connection above, the channel's object filter below.</summary>
internal partial class PaxtonSettingsWindow : System.Windows.Window
{
    public PaxtonSettingsWindow()
    {
        InitializeComponent();
    }

    private void OnOkClick(object sender, System.Windows.RoutedEventArgs e)
    {
        DialogResult = true;
    }
}
