using Gardalor;
using Gardalor.ClientServer;

namespace Gate.VideoBridge.Common
{
    /// <summary>
    /// The bridge's server (the address, port and user of its settings).
    /// </summary>
    internal static class ServerBridge
    {
        public static ServerUrls GetServerUrls()
        {
            return new ServerUrls(NetHelper.GetUrl(GateVideoBridgeSettings.Instance.ServerIp, GateVideoBridgeSettings.Instance.ServerPort));
        }

        public static AuthInfo GetAuthInfo()
        {
            return AuthInfo.CreateFromStrings(GateVideoBridgeSettings.Instance.UserName, GateVideoBridgeSettings.Instance.UserPassword);
        }

        /// <summary>The state the server tells; throws when it can't be reached.</summary>
        public static ServerStates GetServerState()
        {
            AuthInfo.SetCurrent(GetAuthInfo());
            var serverInfo = (ServerInfo)ArchiveConnection.ExecuteRequest(new ServerInfoRequest(GetServerUrls()));
            return serverInfo.ServerState;
        }
    }
}
