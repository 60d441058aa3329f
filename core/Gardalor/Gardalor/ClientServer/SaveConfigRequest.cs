using System;
using Gardalor.Config;
using Gardalor.ConfigProviding;

namespace Gardalor.ClientServer
{
    /// <summary>Stores a config in the config storage.</summary>
    [Serializable, GardalorSerializable]
    public class SaveConfigRequest : Request
    {
        public SaveConfigRequest(ServerUrls serverUrls, AuthInfo authInfo, CommonConfig commonConfig)
            : base(serverUrls, authInfo)
        {
            CommonConfig = commonConfig;
        }

        public CommonConfig CommonConfig { get; }
    }
}
