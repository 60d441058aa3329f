/*
 * WPF user control code-behind whose constructor only loads the layout declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Configurator.TabServers
{
    /// <summary>
    /// Interaction logic for ArchiveDriveConflictResolver.xaml
    /// </summary>
    internal partial class ArchiveDriveConflictResolver : UserControl
    {
        public ArchiveDriveConflictResolver()
        {
            // Must run before any code reads elements named in the XAML.
            InitializeComponent();
        }
    }
}
