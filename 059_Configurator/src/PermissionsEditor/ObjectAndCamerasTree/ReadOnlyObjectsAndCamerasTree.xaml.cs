using System.Windows.Controls;

namespace Configurator.PermissionsEditor.ObjectAndCamerasTree
{
    /// <summary>
    /// Interaction logic for ReadOnlyObjectsAndCamerasTree.xaml
    /// </summary>
    public partial class ReadOnlyObjectsAndCamerasTree : UserControl
    {
        /// <summary>
        /// View only; the data comes from the bound view model.
        /// </summary>
        public ReadOnlyObjectsAndCamerasTree()
        {
            InitializeComponent();
        }
    }
}
