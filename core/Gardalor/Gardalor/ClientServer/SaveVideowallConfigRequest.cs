using System;
using Gardalor.Config;
using Gardalor.ConfigProviding;

namespace Gardalor.ClientServer
{
    /// <summary>Stores the video wall settings in the config storage.</summary>
    [Serializable, GardalorSerializable]
    public class SaveVideowallConfigRequest : Request
    {
        public SaveVideowallConfigRequest(ServerUrls serverUrls, AuthInfo authInfo, Videowall.VideowallConfig newVideowallConfig)
            : base(serverUrls, authInfo)
        {
            NewVideowallConfig = newVideowallConfig;
        }

        public Videowall.VideowallConfig NewVideowallConfig { get; }
    }
}
