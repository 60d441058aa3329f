internal partial class DorraTroSettingsWindow : System.Windows.Window {
    /// <summary>
    /// Builds the settings window's controls from its XAML.
    /// </summary>
    public DorraTroSettingsWindow() {
        this.InitializeComponent();
    }
}
