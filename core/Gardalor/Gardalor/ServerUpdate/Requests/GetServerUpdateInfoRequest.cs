using System;
using Gardalor.ClientServer;

namespace Gardalor.ServerUpdate.Requests
{
    /// <summary>Asks a server about its update: it answers with a ServerUpdateInfo.</summary>
    [Serializable, GardalorSerializable]
    public class GetServerUpdateInfoRequest : Request
    {
        public GetServerUpdateInfoRequest(ServerUrls serverUrls, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
        }
    }
}
