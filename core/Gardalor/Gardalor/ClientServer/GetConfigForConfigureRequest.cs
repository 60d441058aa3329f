using System;
using Gardalor.Config;
using Gardalor.ConfigProviding;

namespace Gardalor.ClientServer
{
    /// <summary>Asks the config storage for the whole config, for editing it.</summary>
    [Serializable, GardalorSerializable]
    public class GetConfigForConfigureRequest : Request
    {
        public GetConfigForConfigureRequest(ServerUrls serverUrls, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
        }
    }
}
