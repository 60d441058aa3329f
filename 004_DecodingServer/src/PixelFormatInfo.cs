using Gardalor;

/// <summary>What the pixel formats take per pixel.</summary>
internal static class PixelFormatInfo
{
    public static int GetBitsPerPixel(McPixelFormats pixelFormat)
    {
        switch (pixelFormat)
        {
            case McPixelFormats.PF_BGR32:
                return 32;
            case McPixelFormats.Yuy2:
                return 16;
            case McPixelFormats.Yv12:
                return 12;
            default:
                return 24;
        }
    }
}
