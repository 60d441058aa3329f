using System;
using Gardalor.Config;
using Gardalor.ConfigProviding;

namespace Gardalor.ClientServer
{
    /// <summary>Adds the config of another system (its servers, channels, users) to the config storage.</summary>
    [Serializable, GardalorSerializable]
    public class AttachSystemToStorageRequest : Request
    {
        public AttachSystemToStorageRequest(ServerUrls serverUrls, AuthInfo authInfo, CommonConfig attachedConfig)
            : base(serverUrls, authInfo)
        {
            AttachedConfig = attachedConfig;
        }

        public CommonConfig AttachedConfig { get; }
    }
}
