using System.Windows.Controls;

/// <summary>
/// Логика взаимодействия для ConnectionSettingsView.xaml
/// </summary>
partial class ConnectionSettingsView : UserControl
{
    public ConnectionSettingsView()
    {
        InitializeComponent();    
    }
}
