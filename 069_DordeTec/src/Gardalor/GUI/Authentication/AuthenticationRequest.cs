using Gardalor.ClientServer;

namespace Gardalor.GUI.Authentication
{
    /// <summary>What the sign-in asks for: its title and the server's address.</summary>
    public class AuthenticationRequest
    {
        public AuthenticationRequest(string title, string serverAddress)
        {
            Title = title;
            ServerAddress = serverAddress;
        }

        public AuthenticationRequest(string title, ServerUrls serverUrls)
            : this(title, serverUrls.LocalUrl)
        {
        }

        public string Title { get; }

        public string ServerAddress { get; }
    }
}
