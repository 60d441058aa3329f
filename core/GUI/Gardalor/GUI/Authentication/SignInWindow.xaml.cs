using System.Windows;
using System.Windows.Controls;

namespace Gardalor.GUI.Authentication
{
    /// <summary>The sign-in dialog's view; a PasswordBox can't be bound, so its text is handed on here.</summary>
    public partial class SignInWindow : UserControl
    {
        public SignInWindow()
        {
            InitializeComponent();
        }

        private void OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            if (DataContext is SignInWindowVm viewModel)
            {
                viewModel.Password = PasswordBox.Password;
            }
        }
    }
}
