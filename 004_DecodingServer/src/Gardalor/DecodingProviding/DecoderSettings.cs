using Gardalor.RealTimeFrameProviding;

namespace Gardalor.DecodingProviding
{
    /// <summary>The decoder a stream is decoded with, the forms asked of it, its quality and its parameters.</summary>
    public class DecoderSettings
    {
        public DecoderSettings(int decoderId, VideoRequiredTypes requiredTypes, int quality)
        {
            DecoderId = decoderId;
            RequiredTypes = requiredTypes;
            Quality = quality;
        }

        public int DecoderId { get; }

        public VideoRequiredTypes RequiredTypes { get; }

        public int Quality { get; }

        public DecodingParameters DecodingParameters { get; } = new DecodingParameters();
    }
}
