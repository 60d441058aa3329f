using System;
using Gardalor.Config;
using Gardalor.ConfigProviding;

namespace Gardalor.ClientServer
{
    /// <summary>Asks the config storage when it last heard from each server.</summary>
    [Serializable, GardalorSerializable]
    public class GetTimedServersConnectionsInfoRequest : Request
    {
        public GetTimedServersConnectionsInfoRequest(ServerUrls serverUrls, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
        }
    }
}
