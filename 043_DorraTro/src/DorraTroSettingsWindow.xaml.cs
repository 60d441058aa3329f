internal partial class DorraTroSettingsWindow : System.Windows.Window {
    /// <summary>
    /// Builds the settings window's controls from its XAML.
    /// </summary>
    public DorraTroSettingsWindow() {
        this.InitializeComponent();
        // The object tree view is 045's (global namespace, which XAML can't name in another assembly).
        ObjectTreeHost.Content = new EventReceivingSettingsView();
    }

    /// <summary>
    /// OK closes the dialog as confirmed, so the edited settings are saved.
    /// </summary>
    private void OnOkClick(object sender, System.Windows.RoutedEventArgs e) {
        this.DialogResult = true;
    }
}
