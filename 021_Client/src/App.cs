/*
 * WPF application object whose constructor loads its markup-defined setup through
 * InitializeComponent.
 */
using System.Windows;

/// <summary>
/// App
/// </summary>
public partial class App : System.Windows.Application {

    public App() {
        InitializeComponent();
    }
}
