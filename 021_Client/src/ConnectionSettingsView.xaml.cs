using System.Windows.Controls;

/// <summary>
/// Interaction logic for ConnectionSettingsView.xaml
/// </summary>
internal partial class ConnectionSettingsView : UserControl {
    /// <summary>
    /// Builds the control from its XAML definition.
    /// </summary>
    public ConnectionSettingsView() {
        InitializeComponent();
    }
}
