using System.Windows.Controls;

/// <summary>
/// Логика взаимодействия для ReceiptSettingsView.xaml
/// </summary>
partial class ReceiptSettingsView : UserControl
{
    public ReceiptSettingsView()
    {
        InitializeComponent();
    }
}
