using System;
using Gardalor.Config;
using Gardalor.ConfigProviding;

namespace Gardalor.ClientServer
{
    /// <summary>Asks a server for the state of its config storage (answer: StorageStatus).</summary>
    [Serializable, GardalorSerializable]
    public class GetStorageStatusRequest : Request
    {
        public GetStorageStatusRequest(ServerUrls serverUrls, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
        }
    }
}
