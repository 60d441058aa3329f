/*
 * Code-behind for two WPF user controls whose constructors only load their XAML markup through
 * InitializeComponent.
 */
using System.Windows.Controls;

/// <summary>
/// Interaction logic for InteractiveSearchSettingsWindow.xaml
/// </summary>
public partial class SettingsWindow : UserControl
{
    public SettingsWindow()
    {
        InitializeComponent();
    }
}

internal partial class NotificationPanel : UserControl
{
    public NotificationPanel()
    {
        InitializeComponent();
    }
}
