using System;
using Gardalor.Config;
using Gardalor.ConfigProviding;

namespace Gardalor.ClientServer
{
    /// <summary>Tells the config storage to remove a server from its system.</summary>
    [Serializable, GardalorSerializable]
    public class DetachServerRequest : Request
    {
        public DetachServerRequest(ServerUrls serverUrls, AuthInfo authInfo, Guid serverId)
            : base(serverUrls, authInfo)
        {
            ServerId = serverId;
        }

        public Guid ServerId { get; }
    }
}
