using System;
using GUISDK.GuiEngine;

namespace Gardalor.GUI.Authentication
{
    /// <summary>
    /// The shell's sign-in over the product's sign-in dialog: the dialog is shown for the request's
    /// server (its address fixed) until the responder accepts the credentials or the user cancels.
    /// </summary>
    public class SignInDialogAuthentication : global::IAuthenticationService
    {
        private readonly AuthHistoryController _authHistoryController;

        public SignInDialogAuthentication(AuthHistoryController authHistoryController)
        {
            _authHistoryController = authHistoryController;
        }

        /// <summary>Shows the dialog through this presenter (the program's, by default).</summary>
        public IWindowPresenter WindowPresenter { get; set; } = new WindowPresenter();

        public bool Authenticate(IAuthRequester requester, IAuthResponder responder, AuthenticationRequest request, out ServerConnection connection)
        {
            var parameters = new AuthParametrs(request.Title, request.ServerAddress, false, false);
            while (true)
            {
                var signIn = new SignInWindowVm(_authHistoryController, parameters, _authHistoryController.GetLastEntry()?.UserName);
                WindowPresenter.ShowOkCancel(signIn, new WindowPresenterOptions());
                if (signIn.Credentials == null)
                {
                    connection = null;
                    return false;
                }
                AuthInfo authInfo = signIn.Credentials.AuthInfo;
                var candidate = new ServerConnection(signIn.Credentials.Host, signIn.Credentials.Port, authInfo.UserName, authInfo.Password, authInfo.UserType);
                if (responder.TryAuthorize(candidate))
                {
                    connection = candidate;
                    return true;
                }
            }
        }

        public void Dispose()
        {
        }
    }
}
