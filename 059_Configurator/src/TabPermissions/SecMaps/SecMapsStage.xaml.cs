/*
 * Code-behind for the security maps stage view; it only loads its markup.
 */
using System.Windows.Controls;

namespace Configurator.TabPermissions.SecMaps
{
    public partial class SecMapsStage : UserControl
    {
        public SecMapsStage()
        {
            InitializeComponent();
        }
    }
}
