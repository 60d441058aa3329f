internal partial class GeneralSettingsView : System.Windows.Controls.UserControl {
    /// <summary>
    /// Builds the general settings controls from their XAML.
    /// </summary>
    public GeneralSettingsView() {
        this.InitializeComponent();
        // The connection test view is 045's (global namespace, which XAML can't name in another assembly).
        TestConnectionHost.Content = new TestConnectionView();
    }
}
