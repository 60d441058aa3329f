/*
 * WPF application class; its constructor loads the resources declared in App.xaml.
 */
using System.Windows;

namespace AutoVPRSPlugin
{
  public partial class App : Application
  {
    public App()
    {
      InitializeComponent();
    }
  }
}
