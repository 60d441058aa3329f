/// <summary>Colour conversions of decoded video pictures (ITU-R BT.601, video range).</summary>
internal static class ColorConverter
{
    /// <summary>
    /// The Y plane of width x height and the Cb and Cr planes of half that each way into BGR rows of
    /// 4-byte aligned stride; 0 on success, -1 when a buffer is too small.
    /// </summary>
    public static int YCbCr420ToBgr(byte[] source, int width, int height, byte[] destination)
    {
        int stride = IntegerMath.GetStride(width, 24);
        int chromaWidth = width >> 1;
        int chromaSize = chromaWidth * (height >> 1);
        int ySize = width * height;
        if (source == null || destination == null || source.Length < ySize + 2 * chromaSize || destination.Length < stride * height)
        {
            return -1;
        }
        for (int y = 0; y < height; y++)
        {
            for (int x = 0; x < width; x++)
            {
                int chroma = (y >> 1) * chromaWidth + (x >> 1);
                double luma = 1.164 * (source[y * width + x] - 16);
                int cb = source[ySize + chroma] - 128;
                int cr = source[ySize + chromaSize + chroma] - 128;
                int pixel = y * stride + x * 3;
                destination[pixel] = Clamp(luma + 2.018 * cb);
                destination[pixel + 1] = Clamp(luma - 0.391 * cb - 0.813 * cr);
                destination[pixel + 2] = Clamp(luma + 1.596 * cr);
            }
        }
        return 0;
    }

    private static byte Clamp(double value)
    {
        return value < 0 ? (byte)0 : value > 255 ? (byte)255 : (byte)(value + 0.5);
    }
}
