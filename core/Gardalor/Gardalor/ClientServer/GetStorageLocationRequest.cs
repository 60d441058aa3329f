using System;
using Gardalor.Config;
using Gardalor.ConfigProviding;

namespace Gardalor.ClientServer
{
    /// <summary>Asks a server where its config storage answers (answer: ServerLocation).</summary>
    [Serializable, GardalorSerializable]
    public class GetStorageLocationRequest : Request
    {
        public GetStorageLocationRequest(ServerUrls serverUrls, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
        }
    }
}
