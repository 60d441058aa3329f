using System;
using Gardalor;
using Gardalor.ClientServer;

namespace Gardalor.ClientServer.RemoteClientControl
{
    /// <summary>Asks the config storage which desktop clients are connected to the system's servers.</summary>
    [Serializable, GardalorSerializable]
    public class SystemRemoteClientsInfoRequest : ServerRequest
    {
        public SystemRemoteClientsInfoRequest(ServerUrls serverUrls, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
        }
    }
}
