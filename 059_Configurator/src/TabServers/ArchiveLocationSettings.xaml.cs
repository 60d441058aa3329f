/*
 * Code-behind for the archive location settings control; it only loads the XAML content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Configurator.TabServers
{
    /// <summary>
    /// Interaction logic for ArchiveLocationSettings.xaml
    /// </summary>
    public partial class ArchiveLocationSettings : UserControl
    {
        public ArchiveLocationSettings()
        {
            InitializeComponent();
        }
    }
}
