using System;
using Gardalor;
using Gardalor.ClientServer;

namespace Gardalor.ConfigProviding.Requests.Server.ArchiveInfo
{
    /// <summary>Asks the config storage for the archive information its servers pushed, by server id.</summary>
    [Serializable, GardalorSerializable]
    public class GetArchiveInfoRequest : ServerRequest
    {
        public GetArchiveInfoRequest(ServerUrls serverUrls, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
        }
    }
}
