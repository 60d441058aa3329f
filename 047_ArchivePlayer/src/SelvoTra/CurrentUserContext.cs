using Gardalor;
using Gardalor.Config;

namespace SelvoTra
{
    /// <summary>Who uses the program: the credentials and the user that the program's screens check.</summary>
    internal static class CurrentUserContext
    {
        public static ClientCredentials CurrentCredentials { get; private set; }

        public static void SetCurrentCredentialsAndUser(ClientCredentials credentials, User user)
        {
            CurrentCredentials = credentials;
            UserSession.CurrentUser = user;
        }
    }
}
