using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Decoders.Decoders.Video.Common
{
    /// <summary>What a decoder is asked for: the size and the forms of the decoded frame.</summary>
    public class DecodeRequest : DecodeParameters
    {
        public DecodeRequest(Int32Size size, VideoRequiredTypes requiredTypes)
            : base(size, requiredTypes)
        {
        }
    }
}
