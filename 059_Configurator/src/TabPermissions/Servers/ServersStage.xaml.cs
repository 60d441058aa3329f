/*
 * Code-behind for the servers stage view; it only loads its markup.
 */
using System.Windows.Controls;

namespace Configurator.TabPermissions.Servers
{
    public partial class ServersStage : UserControl
    {
        public ServersStage()
        {
            InitializeComponent();
        }
    }
}
