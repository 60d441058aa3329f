using System;
using Gardalor.ClientServer;
using Gardalor.Config;

namespace Gardalor
{
    /// <summary>
    /// What the client signs in with: the user's credentials, the server (entry point) and how it signs
    /// in. The sign-in may replace the credentials (a cloud user gets the server's login).
    /// </summary>
    public class ClientCredentials
    {
        private readonly AuthInfo _authInfo;
        private readonly AuthenticationMode _authenticationMode;
        private readonly Guid _activeLineId;

        public ClientCredentials(AuthInfo authInfo, string mainServer, AuthenticationMode authenticationMode, Guid activeLineId)
        {
            _authInfo = authInfo;
            MainServer = mainServer;
            _authenticationMode = authenticationMode;
            _activeLineId = activeLineId;
        }

        /// <summary>The server signed in to, as "host:port".</summary>
        public string MainServer { get; }

        public string ComputerName
        {
            get { return Environment.MachineName; }
        }

        public AuthInfo GetAuthInfo()
        {
            return _authInfo;
        }

        public AuthenticationMode GetAuthenticationMode()
        {
            return _authenticationMode;
        }

        public Guid GetActiveLineId()
        {
            return _activeLineId;
        }

        public string GetMainServerUrl()
        {
            string scheme = NetworkProtocolSettings.GetProtocol() == NetworkProtocol.Https ? "https" : "http";
            return scheme + "://" + MainServer;
        }

        /// <summary>The URLs the client enters the system through: the main server's.</summary>
        public string[] GetEntryPoints()
        {
            return new[] { GetMainServerUrl() };
        }

        /// <summary>The name of this computer's user session.</summary>
        public string LocalSystemName()
        {
            return Environment.UserDomainName + "\\" + Environment.UserName;
        }

        /// <summary>The credentials a config provider sends.</summary>
        public AuthInfo CreateConfigProviderHashProvider()
        {
            return _authInfo;
        }
    }
}
