public partial class DorraTroApplication : System.Windows.Application {
    public DorraTroApplication() {
        // Loads the XAML markup paired with this class, as WPF requires.
        this.InitializeComponent();
    }
}
