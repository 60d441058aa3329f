namespace Gardalor.PlatformInvoke.FFmpeg
{
    /// <summary>FFmpeg's pixel formats (libavutil's AVPixelFormat).</summary>
    public enum FFmpegPixelFormat
    {
        AV_PIX_FMT_NONE = -1,
        AV_PIX_FMT_YUV420P = 0,
        AV_PIX_FMT_YUYV422 = 1,
        AV_PIX_FMT_RGB24 = 2,
        AV_PIX_FMT_BGR24 = 3,
        AV_PIX_FMT_YUV444P = 5,
        AV_PIX_FMT_BGRA = 28
    }
}
