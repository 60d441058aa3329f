using System;
using Gardalor.ClientServer;

namespace Gardalor.ServerUpdate.Requests
{
    /// <summary>Makes a server return to the version it had before its last update.</summary>
    [Serializable, GardalorSerializable]
    public class RunServerRevertRequest : CommandRequest
    {
        public RunServerRevertRequest(ServerUrls serverUrls, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
        }
    }
}
