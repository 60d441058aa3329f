using System.Windows.Controls;
using Configurator.TabPermissions.ActiveDirectory.ViewModel;

namespace Configurator.TabPermissions.ActiveDirectory.Views
{
    /// <summary>The directory search of the user editor; it gives the account the search signs in with.</summary>
    public partial class SelectDomainUserWindow : UserControl, ICredentialsProvider
    {
        public SelectDomainUserWindow()
        {
            InitializeComponent();
        }

        bool ICredentialsProvider.TryGetCredentials(out ICredentials credentials)
        {
            credentials = new TypedCredentials(UserNameBox.Text, PasswordBox.Password);
            return !string.IsNullOrEmpty(UserNameBox.Text);
        }

        private class TypedCredentials : ICredentials
        {
            public TypedCredentials(string fullUserName, string password)
            {
                FullUserName = fullUserName;
                Password = password;
            }

            public string FullUserName { get; }

            public string Password { get; }
        }
    }
}
