internal partial class GeneralSettingsView : System.Windows.Controls.UserControl {
    /// <summary>
    /// Builds the general settings controls from their XAML.
    /// </summary>
    public GeneralSettingsView() {
        this.InitializeComponent();
    }
}
