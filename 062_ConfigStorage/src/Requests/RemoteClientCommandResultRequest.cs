using System;
using Gardalor;
using Gardalor.ClientServer;

namespace Gardalor.ClientServer.RemoteClientControl
{
    /// <summary>A desktop client answers a command it was given.</summary>
    [Serializable, GardalorSerializable]
    public class RemoteClientCommandResultRequest : ServerRequest
    {
        public RemoteClientCommandResultRequest(ServerUrls serverUrls, AuthInfo authInfo, RemoteClientCommandResult remoteClientCommandResult)
            : base(serverUrls, authInfo)
        {
            RemoteClientCommandResult = remoteClientCommandResult;
        }

        public RemoteClientCommandResult RemoteClientCommandResult { get; }
    }
}
