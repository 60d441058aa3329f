/*
 * WPF application class whose constructor loads its XAML markup.
 */
using System.Windows;
using System.Windows.Media.Animation;

public partial class PluginApplication : System.Windows.Application
{
    public PluginApplication()
    {
        InitializeComponent();
    }
}
