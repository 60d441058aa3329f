using Gardalor.Config;

namespace Gardalor.GUI
{
    /// <summary>Keeps who the program signed in as: the user of the common config the credentials name.</summary>
    public class UserAuthenticationController : IUserAuthenticationService
    {
        private readonly ICommonConfigReader _commonConfigReader;

        public UserAuthenticationController(ICommonConfigReader commonConfigReader)
        {
            _commonConfigReader = commonConfigReader;
        }

        public User CurrentUser => UserSession.CurrentUser;

        /// <summary>Call once the common config of the server signed in to is set.</summary>
        public void SetCurrentUserInfo(ServerCredentials credentials)
        {
            UserSession.CurrentUser = _commonConfigReader.GetCommonConfig().FindUserByAuthInfo(credentials.AuthInfo);
        }
    }
}
