/*
 * Code-behind for the settings changes table; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Configurator.TabApplying
{
    public partial class SettingsChangesTable : UserControl
    {
        public SettingsChangesTable()
        {
            this.InitializeComponent();
        }
    }
}
