namespace Gardalor
{
    /// <summary>
    /// Pixel formats of decoded pictures. RGB24 is the Windows byte order (blue, green, red), the same as
    /// PF_BGR24; the planar YUV444 holds the Y, Cb and Cr planes one after another.
    /// </summary>
    public enum McPixelFormats
    {
        PF_BGR24,
        PF_BGR32,
        PF_YUV444,
        Yuy2,
        Yv12,
        Rgb24 = PF_BGR24,
        RGB24 = PF_BGR24,
        YUV444 = PF_YUV444
    }
}
