/*
 * Application class; its constructor loads what its XAML markup declares.
 */
using System.Windows;

public partial class ExternalSystemsApp : Application
{
    public ExternalSystemsApp()
    {
        InitializeComponent();
    }
}
