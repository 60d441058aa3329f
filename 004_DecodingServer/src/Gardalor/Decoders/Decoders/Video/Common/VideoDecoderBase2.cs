namespace Gardalor.Decoders.Decoders.Video.Common
{
    /// <summary>A codec's decoder with the picture size its codec data gave (and that size aligned to 8).</summary>
    public abstract class VideoDecoderBase2 : IVideoDecoder
    {
        public int Width { get; protected set; }

        public int Height { get; protected set; }

        public int AlignedWidth { get; protected set; }

        public int AlignedHeight { get; protected set; }

        public McPixelFormats PixelFormat { get; protected set; }
    }
}
