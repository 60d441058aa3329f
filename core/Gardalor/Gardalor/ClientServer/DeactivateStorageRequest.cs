using System;
using Gardalor.Config;
using Gardalor.ConfigProviding;

namespace Gardalor.ClientServer
{
    /// <summary>Tells a server to stop holding a config storage (its system was joined to another one).</summary>
    [Serializable, GardalorSerializable]
    public class DeactivateStorageRequest : Request
    {
        public DeactivateStorageRequest(ServerUrls serverUrls, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
        }
    }
}
