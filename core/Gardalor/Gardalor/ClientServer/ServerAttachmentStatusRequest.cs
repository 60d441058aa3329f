using System;
using Gardalor.Config;
using Gardalor.ConfigProviding;

namespace Gardalor.ClientServer
{
    /// <summary>Asks the config storage whether a server belongs to its system (answer: Box of ServerAttachmentStatus).</summary>
    [Serializable, GardalorSerializable]
    public class ServerAttachmentStatusRequest : Request
    {
        public ServerAttachmentStatusRequest(ServerUrls serverUrls, AuthInfo authInfo, Guid serverId)
            : base(serverUrls, authInfo)
        {
            ServerId = serverId;
        }

        public Guid ServerId { get; }
    }
}
