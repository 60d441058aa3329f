using Gardalor.SelfDiagnostics.Handler;
using GUISDK.GuiEngine;

namespace Gardalor.GUI.Authentication
{
    /// <summary>
    /// Signs the user in to another server (a system being joined): asks for the credentials in the
    /// sign-in dialog until the caller accepts them or the user cancels. A new sign-in drops the
    /// diagnostics issues read before.
    /// </summary>
    public class AuthenticationService : IAuthenticationService
    {
        private readonly AuthHistoryController _authHistoryController;
        private readonly ConfiguratorSelfDiagnostics _selfDiagnostics;

        public AuthenticationService(AuthHistoryController authHistoryController, ConfiguratorSelfDiagnostics selfDiagnostics)
        {
            _authHistoryController = authHistoryController;
            _selfDiagnostics = selfDiagnostics;
        }

        public ServerCredentials Credentials { get; private set; }

        /// <summary>Shows the dialogs through this presenter (the program's, by default).</summary>
        public IWindowPresenter WindowPresenter { get; set; } = new WindowPresenter();

        public bool Authenticate(IAuthParametersGetter authParametersGetter, AuthParametrs authParametrs)
        {
            while (true)
            {
                var signIn = new SignInWindowVm(_authHistoryController, authParametrs, _authHistoryController.GetLastEntry()?.UserName);
                WindowPresenter.ShowOkCancel(signIn, new WindowPresenterOptions());
                if (signIn.Credentials == null)
                {
                    return false;
                }
                if (authParametersGetter.TryAuthorize(signIn.Credentials))
                {
                    Credentials = signIn.Credentials;
                    _selfDiagnostics.Reset();
                    return true;
                }
            }
        }
    }
}
