using System.Windows;
using System.Windows.Controls;

namespace Configurator.TabPermissions.BotService
{
    /// <summary>Sign-in to the bot service; a PasswordBox can't be bound, so its text is handed on here.</summary>
    public partial class BotServiceAuthorizingView : UserControl
    {
        public BotServiceAuthorizingView()
        {
            InitializeComponent();
        }

        private void OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            if (DataContext is BotServiceAuthorizingVm viewModel)
            {
                viewModel.Password = PasswordBox.Password;
                viewModel.PasswordConfirmation = ConfirmationBox.Password;
            }
        }
    }
}
