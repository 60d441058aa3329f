using System;
using Gardalor.Config;
using Gardalor.ConfigProviding;

namespace Gardalor.ClientServer
{
    /// <summary>Asks a server which revision of the config it works with itself (answer: CommonConfigInfo).</summary>
    [Serializable, GardalorSerializable]
    public class GetSingleServerCommonConfigInfoRequest : Request
    {
        public GetSingleServerCommonConfigInfoRequest(ServerUrls serverUrls, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
        }
    }
}
