internal partial class ConnectionSettingsView : System.Windows.Controls.UserControl {
    public ConnectionSettingsView() {
        // Builds the control's visual tree from its XAML markup.
        this.InitializeComponent();
    }
}
