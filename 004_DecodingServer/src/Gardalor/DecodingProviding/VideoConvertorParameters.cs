namespace Gardalor.DecodingProviding
{
    /// <summary>
    /// What decoded pictures are converted into for a client: size, pixel format, scaling and turning, and
    /// how many converted frames its shared memory holds.
    /// </summary>
    public class VideoConvertorParameters
    {
        public VideoConvertorParameters(int scaledWidth, int scaledHeight, McPixelFormats pixelFormat, IppScaleQuality scalingMode, int rotationMode, int bufferedFramesCount)
        {
            ScaledWidth = scaledWidth;
            ScaledHeight = scaledHeight;
            PixelFormat = pixelFormat;
            ScalingMode = scalingMode;
            RotationMode = rotationMode;
            BufferedFramesCount = bufferedFramesCount;
        }

        public int ScaledWidth { get; }

        public int ScaledHeight { get; }

        public McPixelFormats PixelFormat { get; }

        public IppScaleQuality ScalingMode { get; }

        public int RotationMode { get; }

        public int BufferedFramesCount { get; }
    }
}
