using System;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// A client still watches a channel's stream by multicast; sent again while it watches.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class KeepAliveMulticastRequest : Request
    {
        public KeepAliveMulticastRequest(ServerUrls serverUrls, Guid channelId, StreamTypes streamType, Guid clientId, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
            ChannelId = channelId;
            StreamType = streamType;
            ClientId = clientId;
        }

        public Guid ChannelId { get; set; }

        public StreamTypes StreamType { get; set; }

        public Guid ClientId { get; set; }
    }
}
