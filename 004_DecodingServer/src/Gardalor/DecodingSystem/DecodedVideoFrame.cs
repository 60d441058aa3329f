using System;

namespace Gardalor.DecodingSystem
{
    /// <summary>A decoded picture of interleaved pixels (BGR24 or BGR32), rows of Stride bytes.</summary>
    public class DecodedVideoFrame : DecodedFrame, IVideoFrame
    {
        private readonly McPixelFormats _pixelFormat;

        public DecodedVideoFrame(byte[] pixels, DateTime timestamp, int width, int height, McPixelFormats pixelFormat, int stride)
            : base(pixels, timestamp, width, height)
        {
            _pixelFormat = pixelFormat;
            Stride = stride;
        }

        public int Stride { get; }

        public McPixelFormats GetPixelFormat()
        {
            return _pixelFormat;
        }

        public Int32Size GetSourceSize()
        {
            return new Int32Size(Width, Height);
        }
    }
}
