/*
 * Code-behind for the server info view; it only loads the layout defined in XAML.
 */
using System.Windows.Controls;
using GUISDK;

namespace Configurator.TabServers.OneServerInfo
{
    /// <summary>
    /// Interaction logic for ServerInfoView.xaml
    /// </summary>
    internal partial class ServerInfoView : UserControl
    {
        public ServerInfoView()
        {
            InitializeComponent();
        }
    }
}
