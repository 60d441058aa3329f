using System;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// A client stops watching a channel's stream by multicast.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class ExitMulticastRequest : Request
    {
        public ExitMulticastRequest(ServerUrls serverUrls, Guid channelId, StreamTypes streamType, Guid clientId, AuthInfo authInfo)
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
