using System;

namespace Gardalor.DecodingProviding
{
    /// <summary>A channel's stream a client has decoded: which one, how it is turned, and the decoder's settings.</summary>
    public class DecodingChannelParameters
    {
        public DecodingChannelParameters(Guid channelId, int streamId, int rotationMode, DecoderSettings decoderSettings)
        {
            ChannelId = channelId;
            StreamId = streamId;
            RotationMode = rotationMode;
            DecoderSettings = decoderSettings;
        }

        public Guid ChannelId { get; }

        public int StreamId { get; }

        /// <summary>How the picture is turned: 0, 90, 180 or 270 degrees.</summary>
        public int RotationMode { get; }

        public DecoderSettings DecoderSettings { get; }
    }
}
