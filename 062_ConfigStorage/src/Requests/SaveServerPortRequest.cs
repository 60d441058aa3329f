using System;
using Gardalor;
using Gardalor.ClientServer;

namespace Gardalor.ClientServer
{
    /// <summary>Stores the HTTP and HTTPS ports a server listens on in the config storage.</summary>
    [Serializable, GardalorSerializable]
    public class SaveServerPortRequest : ServerRequest
    {
        public SaveServerPortRequest(ServerUrls serverUrls, Guid changedServerId, int changedServerPort, int changedSslServerPort, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
            ChangedServerId = changedServerId;
            ChangedServerPort = changedServerPort;
            ChangedSslServerPort = changedSslServerPort;
        }

        public Guid ChangedServerId { get; }

        public int ChangedServerPort { get; }

        public int ChangedSslServerPort { get; }
    }
}
