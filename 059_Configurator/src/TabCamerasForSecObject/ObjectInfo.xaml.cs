/*
 * Code-behind for a WPF user control that only loads its XAML.
 */
using System.Windows.Controls;

namespace Configurator.TabCamerasForSecObject
{
    public partial class ObjectInfo : UserControl
    {
        public ObjectInfo()
        {
            InitializeComponent();
        }
    }
}
