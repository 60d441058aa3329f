using System.Windows;
using System.Windows.Controls;

namespace Configurator.TabPermissions.Masters
{
    public partial class ChangeUserPassword : UserControl
    {
        /// <summary>
        /// Dialog content only. Its view model is assigned by whoever opens it.
        /// </summary>
        public ChangeUserPassword()
        {
            InitializeComponent();
        }

        /// <summary>A PasswordBox can't be bound, so its text is handed to the view model here.</summary>
        private void OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            if (DataContext is ChangeUserPasswordVm viewModel)
            {
                viewModel.UserPasswordNoHash = PasswordBox.Password;
                viewModel.UserPasswordConfirmNoHash = ConfirmationBox.Password;
            }
        }
    }
}
