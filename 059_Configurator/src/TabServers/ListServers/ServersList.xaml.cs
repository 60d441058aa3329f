using System.Windows.Controls;

namespace Configurator.TabServers.ListServers
{
  /// <summary>
  /// Interaction logic for ServersList.xaml
  /// </summary>
  public partial class ServersList : UserControl
  {
    public ServersList()
    {
      // Builds the search box, server list and search result overlay declared in the markup.
      InitializeComponent();
    }
  }
}
