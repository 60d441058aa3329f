using System;
using Gardalor;
using Gardalor.ClientServer;

namespace Gardalor.ClientServer
{
    /// <summary>Asks the config storage for the whole config, compressed (ConfigUnzipper).</summary>
    [Serializable, GardalorSerializable]
    public class GetFullZippedConfigRequest : ServerRequest
    {
        public GetFullZippedConfigRequest(ServerUrls serverUrls, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
        }
    }
}
