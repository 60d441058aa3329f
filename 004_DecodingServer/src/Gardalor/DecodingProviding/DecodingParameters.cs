namespace Gardalor.DecodingProviding
{
    /// <summary>How often a stream is decoded, with which decoder, and what is done with its pictures afterwards.</summary>
    public class DecodingParameters
    {
        public double DecodingFps { get; set; }

        /// <summary>The rate limits MJPEG streams only.</summary>
        public bool DecodingFpsLimitOnlyForMjpeg { get; set; }

        public bool ForceUseAltVideoDecoder { get; set; }

        public AdditionalDecodingInfo AdditionalDecodingInfo { get; set; }

        public VideoConvertorParameters PostDecodingParameters { get; set; }
    }
}
