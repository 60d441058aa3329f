/*
 * Code-behind for the read-only tree control. It only loads the layout defined in XAML.
 */
using System.Windows.Controls;

namespace Configurator.TabPermissions.Cameras
{
    /// <summary>
    /// Interaction logic for ReadOnlyObjectsAndCamerasTree.xaml
    /// </summary>
    public partial class ReadOnlyCamerasTree : UserControl
    {
        public ReadOnlyCamerasTree()
        {
            InitializeComponent();
        }
    }
}
