using System.Windows.Controls;

/// <summary>
/// Interaction logic for GeneralSettingsView.xaml
/// </summary>
internal partial class GeneralSettingsView : UserControl {
    /// <summary>
    /// Builds the control from its XAML definition.
    /// </summary>
    public GeneralSettingsView() {
        InitializeComponent();
    }
}
