/*
 * Code-behind for a WPF user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Configurator.TabPermissions
{
    public partial class ObjectsAndChannelsEditor : UserControl
    {
        public ObjectsAndChannelsEditor()
        {
            InitializeComponent();
        }       
    }
}
