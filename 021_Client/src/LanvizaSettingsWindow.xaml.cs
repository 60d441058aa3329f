/*
 * Modal settings window. OnOkClick sets DialogResult to true, which closes the window and makes
 * ShowDialog return true.
 */
using System.Windows;

/// <summary>
/// Interaction logic for LanvizaSettingsWindow.xaml
/// </summary>
internal partial class LanvizaSettingsWindow : Window {
    public LanvizaSettingsWindow() {
        InitializeComponent();
    }

    private void OnOkClick(object sender, RoutedEventArgs e) {
        DialogResult = true;
    }
}
