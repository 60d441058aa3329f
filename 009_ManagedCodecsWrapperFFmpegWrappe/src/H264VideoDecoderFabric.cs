using Gardalor;
using Gardalor.Decoders.CodecWrapper;
using Gardalor.Decoders.Decoders.Video.Common;

namespace ManagedCodecsWrapper.FFmpegWrapper
{
    /// <summary>Makes FFmpeg's H.264 decoders, held to the output formats they give (YUY2, YV12, RGB24).</summary>
    public class H264VideoDecoderFabric : ICodecWrapperDecoderFabric
    {
        public IVideoDecoder CreateDecoder(McPixelFormats pixelFormat, IppScaleQuality scaleQuality, Int32Size outputSize)
        {
            return new ValidatedFfmpegDecoder(pixelFormat, scaleQuality, outputSize);
        }
    }
}
