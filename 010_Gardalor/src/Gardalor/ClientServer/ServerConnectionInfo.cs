namespace Gardalor.ClientServer
{
    /// <summary>
    /// The web socket connection to another server of the system: its web socket API at /ws of its
    /// addresses (ws for http, wss for https), with the given credentials.
    /// </summary>
    public class ServerConnectionInfo : WebSocketClientParams
    {
        private readonly ServerUrls _serverUrls;
        private readonly AuthInfo _authInfo;

        public ServerConnectionInfo(ServerUrls serverUrls, AuthInfo authInfo)
        {
            _serverUrls = serverUrls;
            _authInfo = authInfo;
        }

        public override ServerUrls WebSocketUrls
        {
            get { return new ServerUrls(ToWebSocketUrl(_serverUrls.LocalUrl), ToWebSocketUrl(_serverUrls.ExternalUrl)); }
        }

        public override ServerUrls HttpServerUrls
        {
            get { return _serverUrls; }
        }

        public override string Login
        {
            get { return _authInfo.UserName; }
        }

        public override string Password
        {
            get { return _authInfo.Password; }
        }

        private static string ToWebSocketUrl(string url)
        {
            return string.IsNullOrEmpty(url) ? url : "ws" + url.Substring("http".Length) + "/ws";
        }
    }
}
