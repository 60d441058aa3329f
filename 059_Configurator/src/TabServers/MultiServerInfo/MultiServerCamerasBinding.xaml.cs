using System.Windows.Controls;

namespace Configurator.TabServers.MultiServerInfo
{
	/// <summary>
	/// Interaction logic for MultiServerCamerasBinding.xaml
	/// </summary>
	public partial class MultiServerCamerasBinding : UserControl
	{
		/// <summary>
		/// This only loads the XAML layout. No logic lives here.
		/// </summary>
		public MultiServerCamerasBinding()
		{
			InitializeComponent();
		}
	}
}
