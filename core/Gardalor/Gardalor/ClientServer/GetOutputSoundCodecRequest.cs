using System;

namespace Gardalor.ClientServer
{
    /// <summary>Asks a server the sound codec that the channel's device takes sound in (to play the client's sound on it).</summary>
    [Serializable, GardalorSerializable]
    public class GetOutputSoundCodecRequest : Request
    {
        public GetOutputSoundCodecRequest(ServerUrls serverUrls, AuthInfo authInfo, Guid channelId)
            : base(serverUrls, authInfo)
        {
            ChannelId = channelId;
        }

        public Guid ChannelId { get; set; }
    }
}
