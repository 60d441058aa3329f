using System;
using Gardalor.Config;
using Gardalor.ConfigProviding;

namespace Gardalor.ClientServer
{
    /// <summary>Asks the config storage which revision of the config it holds (answer: CommonConfigInfo).</summary>
    [Serializable, GardalorSerializable]
    public class GetStorageCommonConfigInfoRequest : Request
    {
        public GetStorageCommonConfigInfoRequest(ServerUrls serverUrls, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
        }
    }
}
