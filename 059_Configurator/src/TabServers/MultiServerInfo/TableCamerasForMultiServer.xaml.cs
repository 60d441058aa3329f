using System.Windows.Controls;

namespace Configurator.TabServers.MultiServerInfo
{
	/// <summary>
	/// Interaction logic for TableCamerasForMultiServer.xaml
	/// </summary>
	public partial class TableCamerasForMultiServer : UserControl
	{
		/// <summary>
		/// This only loads the XAML layout. No logic lives here.
		/// </summary>
		public TableCamerasForMultiServer()
		{
			InitializeComponent();
		}
	}
}
