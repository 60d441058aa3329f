using System;
using Gardalor.Config;
using Gardalor.ConfigProviding;

namespace Gardalor.ClientServer
{
    /// <summary>Stores a server's addresses in the config storage.</summary>
    [Serializable, GardalorSerializable]
    public class SaveServerNetworkInfoRequest : Request
    {
        public SaveServerNetworkInfoRequest(ServerUrls serverUrls, AuthInfo authInfo, Guid changedServerId, ServerNetworkInfo serverNetworkInfo)
            : base(serverUrls, authInfo)
        {
            ChangedServerId = changedServerId;
            ServerNetworkInfo = serverNetworkInfo;
        }

        public Guid ChangedServerId { get; }

        public ServerNetworkInfo ServerNetworkInfo { get; }
    }
}
