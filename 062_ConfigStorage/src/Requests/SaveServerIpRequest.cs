using System;
using Gardalor;
using Gardalor.ClientServer;

namespace Gardalor.ClientServer
{
    /// <summary>Stores the address a server is reached at in the config storage.</summary>
    [Serializable, GardalorSerializable]
    public class SaveServerIpRequest : ServerRequest
    {
        public SaveServerIpRequest(ServerUrls serverUrls, AuthInfo authInfo, Guid changedServerId, string changedServerIp)
            : base(serverUrls, authInfo)
        {
            ChangedServerId = changedServerId;
            ChangedServerIp = changedServerIp;
        }

        public Guid ChangedServerId { get; }

        public string ChangedServerIp { get; }
    }
}
