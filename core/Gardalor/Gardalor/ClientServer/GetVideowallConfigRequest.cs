using System;
using Gardalor.Config;
using Gardalor.ConfigProviding;

namespace Gardalor.ClientServer
{
    /// <summary>Asks the config storage for the video wall settings.</summary>
    [Serializable, GardalorSerializable]
    public class GetVideowallConfigRequest : Request
    {
        public GetVideowallConfigRequest(ServerUrls serverUrls, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
        }
    }
}
