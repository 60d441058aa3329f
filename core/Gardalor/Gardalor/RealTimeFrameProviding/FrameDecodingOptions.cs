using Gardalor.DecodingProviding;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>What the decoder needs besides the stream: the analysts' settings that shape decoding.</summary>
    public class FrameDecodingOptions
    {
        public AdditionalDecodingInfo AdditionalDecodingInfo { get; set; }
    }
}
