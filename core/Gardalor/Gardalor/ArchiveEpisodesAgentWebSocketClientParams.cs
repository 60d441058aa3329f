using Gardalor.ClientServer;

namespace Gardalor
{
    /// <summary>
    /// The connection to the local archive episodes agent: its web socket address serves as its HTTP
    /// address too, and the credentials are those of the archive service.
    /// </summary>
    public class ArchiveEpisodesAgentWebSocketClientParams : WebSocketClientParams
    {
        private readonly ServerUrls _serverUrls;
        private readonly AuthInfo _authInfo;

        public ArchiveEpisodesAgentWebSocketClientParams(ServerUrls serverUrls, AuthInfo authInfo)
        {
            _serverUrls = serverUrls;
            _authInfo = authInfo;
        }

        public override ServerUrls WebSocketUrls
        {
            get { return _serverUrls; }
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
    }
}
