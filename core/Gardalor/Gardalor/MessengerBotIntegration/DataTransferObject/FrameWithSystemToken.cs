using System;

namespace Gardalor.MessengerBotIntegration.DataTransferObject
{
    /// <summary>The server's answer to a bot frame request: the frame as JPEG (null when there is none) and its time.</summary>
    public class FrameWithSystemToken
    {
        public Guid SystemToken { get; set; }

        public Guid RequestId { get; set; }

        public DateTime FrameTime { get; set; }

        public byte[] Frame { get; set; }
    }
}
