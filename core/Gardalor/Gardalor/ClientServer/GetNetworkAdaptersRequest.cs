using System;
using Gardalor.Config;
using Gardalor.ConfigProviding;

namespace Gardalor.ClientServer
{
    /// <summary>Asks a server for its network adapters (answer: a list of NetworkAdapterInfo).</summary>
    [Serializable, GardalorSerializable]
    public class GetNetworkAdaptersRequest : ServerRequest
    {
        public GetNetworkAdaptersRequest(ServerUrls serverUrls, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
        }
    }
}
