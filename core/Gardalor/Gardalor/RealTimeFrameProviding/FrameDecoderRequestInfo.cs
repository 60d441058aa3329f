using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>A consumer's request for decoded frames: who it is, the form it wants and how many frames may wait.</summary>
    public class FrameDecoderRequestInfo
    {
        public FrameDecoderRequestInfo(Guid consumerId, VideoRequiredTypes requiredTypes, int maxQueuedFrames)
        {
            ConsumerId = consumerId;
            RequiredTypes = requiredTypes;
            MaxQueuedFrames = maxQueuedFrames;
        }

        public Guid ConsumerId { get; }

        public VideoRequiredTypes RequiredTypes { get; }

        public int MaxQueuedFrames { get; }

        public FrameDecodingOptions DecodingOptions { get; } = new FrameDecodingOptions();
    }
}
