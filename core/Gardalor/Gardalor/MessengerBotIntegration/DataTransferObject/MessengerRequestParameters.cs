using System;

namespace Gardalor.MessengerBotIntegration.DataTransferObject
{
    /// <summary>The channel and the time (the server's local time) a bot request asks a frame of.</summary>
    public class MessengerRequestParameters
    {
        public Guid ChannelId { get; set; }

        public DateTime FrameTime { get; set; }
    }
}
