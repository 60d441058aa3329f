using Gardalor.ClientServer;

namespace Gardalor.GUI.Authentication
{
    /// <summary>
    /// Credentials of a server put together from what the program already knows of it (address,
    /// port and protocol) and the signed-in user's sign-in data.
    /// </summary>
    public class CachedServerInfo : ServerCredentials
    {
        public CachedServerInfo(string host, int port, NetworkProtocol networkProtocol, string userName, string password,
            UserType userType, AuthenticationMode authenticationMode)
            : base((networkProtocol == NetworkProtocol.Https ? "https" : "http") + "://" + host + ":" + port,
                new AuthInfo { UserName = userName, Password = password, UserType = userType })
        {
            AuthenticationMode = authenticationMode;
        }

        public AuthenticationMode AuthenticationMode { get; }
    }
}
