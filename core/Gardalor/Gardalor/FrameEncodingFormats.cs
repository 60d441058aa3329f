namespace Gardalor
{
    /// <summary>How a frame's data is encoded.</summary>
    public enum FrameEncodingFormats
    {
        Unknown,
        H264,
        MPEG4,
        MJPEG,
        MPEG2,
        MPEG3
    }
}
