using System.Windows;
using System.Windows.Controls;

namespace Configurator.TabServers
{
	/// <summary>
	/// Логика взаимодействия для NetworkDriveEditorWnd.xaml
	/// </summary>
	public partial class NetworkDriveEditorWnd : UserControl
	{
		/// <summary>
		/// The control has only an empty grid and no fields or behaviour of its own.
		/// </summary>
		public NetworkDriveEditorWnd()
		{
			InitializeComponent();
		}
	}
}
