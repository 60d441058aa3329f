/*
 * Code-behind for the watchdog settings view; its only code loads the XAML layout.
 */
using System.Windows.Controls;

namespace Configurator.TabServers.WatchdogSettings
{
    /// <summary>
    /// Interaction logic for WatchdogSettingsView.xaml
    /// </summary>
    internal partial class WatchdogSettingsView : UserControl
    {
        public WatchdogSettingsView()
        {
            InitializeComponent();
        }
    }
}
