using Gardalor.GUI.Authentication;
using GUISDK.GuiEngine;
using Localization.Strings.Configurator;

namespace Configurator.ConnectToServer
{
    /// <summary>
    /// Asks the user for the server and the credentials in the sign-in dialog; the sign-in is kept in
    /// the history only once the configurator connected with it.
    /// </summary>
    internal class AuthentificationGetter : IAuthentificationGetter
    {
        private readonly IWindowPresenter _windowPresenter;
        private SignInWindowVm _lastSignIn;

        public AuthentificationGetter() : this(new WindowPresenter())
        {
        }

        public AuthentificationGetter(IWindowPresenter windowPresenter)
        {
            _windowPresenter = windowPresenter;
        }

        /// <summary>Null when the user cancelled.</summary>
        public ServerCredentials TryGetCredentials(ServerCredentials currentCredentials, AuthHistoryController authHistoryController)
        {
            AuthHistoryEntry last = authHistoryController.GetLastEntry();
            var parameters = new AuthParametrs(ConfiguratorMain.SignInTitle, currentCredentials?.ServerUrl ?? last?.ServerUrl, true, false);
            _lastSignIn = new SignInWindowVm(authHistoryController, parameters, currentCredentials?.AuthInfo.UserName ?? last?.UserName);
            _windowPresenter.ShowOkCancel(_lastSignIn, new WindowPresenterOptions());
            return _lastSignIn.Credentials;
        }

        public void SaveLastCredentials(AuthHistoryController authHistoryController)
        {
            if (_lastSignIn?.Credentials != null)
            {
                authHistoryController.SaveSignIn(_lastSignIn.Credentials.ServerUrl, _lastSignIn.Credentials.AuthInfo.UserName, _lastSignIn.Password, _lastSignIn.KeepPassword);
            }
        }
    }
}
