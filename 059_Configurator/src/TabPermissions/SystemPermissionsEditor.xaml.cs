/*
 * Code-behind for a WPF user control whose constructor only loads its XAML markup.
 */
using System.Windows.Controls;

namespace Configurator.TabPermissions
{
    internal partial class SystemPermissionsEditor : UserControl
    {
        public SystemPermissionsEditor()
        {
            InitializeComponent();
        }
    }
}
