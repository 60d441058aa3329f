/*
 * Code-behind for the registration view; on the registering click it copies a non-empty email box
 * text into the view model's Login.
 */
using System.Windows;
using System.Windows.Controls;

namespace Configurator.TabPermissions.BotService
{
	public partial class BotServiceRegistringView : UserControl
	{
		public BotServiceRegistringView()
		{
			InitializeComponent();
		}

		private void OnRegistringClick(object sender, RoutedEventArgs e)
		{
			var viewModel = DataContext as BotServiceRegistringVm;
			if (viewModel != null && EmailTextBox.Text != string.Empty)
			{
				viewModel.Login = EmailTextBox.Text;
			}
		}
	}
}
