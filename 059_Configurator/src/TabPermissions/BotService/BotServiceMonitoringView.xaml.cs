/*
 * Code-behind for the bot service monitoring view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Configurator.TabPermissions.BotService
{
	public partial class BotServiceMonitoringView : UserControl
	{
		public BotServiceMonitoringView()
		{
			InitializeComponent();
		}
	}
}
