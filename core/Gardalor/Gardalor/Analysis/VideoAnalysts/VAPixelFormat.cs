namespace Gardalor.Analysis.VideoAnalysts
{
    /// <summary>
    /// Pixel format in which an analyst wants its frames.
    /// </summary>
    public enum VAPixelFormat
    {
        YUV,
    }
}
