/*
 * Code-behind for a WPF user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Configurator.TabPermissions.ObjectAndCamerasTree
{
    /// <summary>
    /// Interaction logic for EditableObjectsAndCamerasTree.xaml
    /// </summary>
    public partial class EditableObjectsAndCamerasTree : UserControl
    {
        public EditableObjectsAndCamerasTree()
        {
            InitializeComponent();
        }
    }
}
