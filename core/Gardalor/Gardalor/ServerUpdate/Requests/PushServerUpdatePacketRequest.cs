using System;
using Gardalor.ClientServer;

namespace Gardalor.ServerUpdate.Requests
{
    /// <summary>
    /// Uploads a server update packet (the update archive) to a server.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class PushServerUpdatePacketRequest : CommandRequest
    {
        public PushServerUpdatePacketRequest(ServerUrls serverUrls, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
        }

        /// <summary>The packet's bytes.</summary>
        public byte[] PacketData { get; set; }
    }
}
