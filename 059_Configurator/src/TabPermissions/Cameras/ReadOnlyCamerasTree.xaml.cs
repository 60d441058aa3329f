using System.Windows.Controls;

namespace Configurator.TabPermissions.Cameras
{
    /// <summary>The channels and the selected group's rights to them; bound to the editor's ReadOnlyCamerasTreeVm.</summary>
    public partial class ReadOnlyCamerasTree : UserControl
    {
        public ReadOnlyCamerasTree()
        {
            InitializeComponent();
        }
    }
}
