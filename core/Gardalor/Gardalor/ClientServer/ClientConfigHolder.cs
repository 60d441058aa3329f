namespace Gardalor.ClientServer
{
    /// <summary>Keeps the credentials the client signed in with.</summary>
    public static class ClientConfigHolder
    {
        private static volatile ClientCredentials _clientCredentials;

        public static ClientCredentials GetClientCredentials()
        {
            return _clientCredentials;
        }

        public static void SetClientCredentials(ClientCredentials clientCredentials)
        {
            _clientCredentials = clientCredentials;
            AuthInfo.SetCurrent(clientCredentials?.GetAuthInfo());
        }
    }
}
