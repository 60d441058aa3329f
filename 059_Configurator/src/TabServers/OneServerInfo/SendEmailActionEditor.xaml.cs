using System.Windows.Controls;

namespace Configurator.TabServers.OneServerInfo
{
	/// <summary>
	/// Interaction logic for SendEmailActionEditor.xaml
	/// </summary>
	public partial class SendEmailActionEditor : UserControl
	{
		/// <summary>
		/// Has no code-behind logic; the view comes from its markup alone.
		/// </summary>
		public SendEmailActionEditor()
		{
			InitializeComponent();
		}
	}
}
