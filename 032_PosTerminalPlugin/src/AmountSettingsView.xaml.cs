using System.Windows.Controls;

/// <summary>
/// Логика взаимодействия для AmountSettingsView.xaml
/// </summary>
internal partial class AmountSettingsView : UserControl
{
    public AmountSettingsView()
    {
        // This loads the XAML layout. Any bindings there expect a ReceiptAmountSettingsViewModel.
        InitializeComponent();
    }
}
