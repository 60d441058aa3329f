[Gardalor.GUI.Action_.RegisterSettingsControl(typeof(Andromeda.AndromedaExternalAction))]
public partial class AndromedaSettingsControl : System.Windows.Controls.UserControl {
    public AndromedaSettingsControl() {
        // Loads the XAML-defined layout; elements declared there stay null until this call runs.
        InitializeComponent();
    }
}
