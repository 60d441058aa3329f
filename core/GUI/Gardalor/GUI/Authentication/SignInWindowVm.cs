using System.Collections.Generic;
using System.Threading.Tasks;
using GUISDK.GuiEngine;

namespace Gardalor.GUI.Authentication
{
    /// <summary>
    /// The sign-in dialog: a server (one of the history's, or typed), a user name and a password. OK
    /// gives the credentials (the password as its MD5, as servers keep it) and, when asked, keeps the
    /// sign-in in the history.
    /// </summary>
    [View(typeof(SignInWindow))]
    public class SignInWindowVm : ViewModelWithOkCancelOptions
    {
        private readonly AuthHistoryController _authHistoryController;
        private readonly bool _isSaveCredentialsAllowed;

        public SignInWindowVm(AuthHistoryController authHistoryController, AuthParametrs authParametrs, string userName)
            : base(authParametrs.Title)
        {
            _authHistoryController = authHistoryController;
            _isSaveCredentialsAllowed = authParametrs.IsSaveCredentialsAllowed;
            ServerUrls = authHistoryController.GetServerUrls();
            ServerUrl = authParametrs.ServerUrl;
            IsServerUrlEditable = authParametrs.IsServerUrlEditable;
            UserName = userName;
        }

        public List<string> ServerUrls { get; }

        public bool IsServerUrlEditable { get; }

        public string ServerUrl { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public bool KeepPassword { get; set; }

        /// <summary>Set once OK went through.</summary>
        public ServerCredentials Credentials { get; private set; }

        protected override bool CanProcessOk(object parameter)
        {
            return !string.IsNullOrWhiteSpace(ServerUrl) && !string.IsNullOrWhiteSpace(UserName);
        }

        protected override Task<bool> TryProcessOkAsync()
        {
            Credentials = new ServerCredentials(ServerUrl.Trim(), AuthInfo.CreateFromStrings(UserName.Trim(), MD5Helper.MD5HashWithCheckEmpty(Password)));
            if (_isSaveCredentialsAllowed)
            {
                _authHistoryController.SaveSignIn(Credentials.ServerUrl, Credentials.AuthInfo.UserName, Password, KeepPassword);
            }
            return Task.FromResult(true);
        }
    }
}
