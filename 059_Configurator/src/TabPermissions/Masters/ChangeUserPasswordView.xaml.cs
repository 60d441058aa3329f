using System.Windows;
using System.Windows.Controls;

namespace Configurator.TabPermissions.Masters
{
    /// <summary>The two password boxes of the password dialog; a PasswordBox can't be bound, so their text is handed on here.</summary>
    public partial class ChangeUserPasswordView : UserControl
    {
        public ChangeUserPasswordView()
        {
            InitializeComponent();
        }

        private void OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            if (DataContext is ChangeUserPasswordVm viewModel)
            {
                viewModel.Password = PasswordBox.Password;
                viewModel.PasswordConfirmation = ConfirmationBox.Password;
            }
        }
    }
}
