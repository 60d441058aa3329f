using System;
using Gardalor.Config;
using Gardalor.ConfigProviding;

namespace Gardalor.ClientServer
{
    /// <summary>Asks a server for the id of the server holding its config storage (answer: Box of Guid).</summary>
    [Serializable, GardalorSerializable]
    public class GetStorageIdRequest : Request
    {
        public GetStorageIdRequest(ServerUrls serverUrls, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
        }
    }
}
