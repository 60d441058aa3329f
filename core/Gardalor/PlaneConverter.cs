/// <summary>Interleaved BGR pictures into Y, Cb and Cr planes (JPEG's full-range YCbCr).</summary>
public static class PlaneConverter
{
    /// <summary>width x height BGR pixels (rows of stride bytes) into three planes of width x height.</summary>
    public static void ConvertBgrToPlanar(byte[] bgr, int width, int height, int stride, ref byte[] planes)
    {
        int size = width * height;
        if (planes == null || planes.Length < size * 3)
        {
            planes = new byte[size * 3];
        }
        for (int y = 0; y < height; y++)
        {
            for (int x = 0; x < width; x++)
            {
                int pixel = y * stride + x * 3;
                double b = bgr[pixel], g = bgr[pixel + 1], r = bgr[pixel + 2];
                int i = y * width + x;
                planes[i] = Clamp(0.299 * r + 0.587 * g + 0.114 * b);
                planes[size + i] = Clamp(128 - 0.168736 * r - 0.331264 * g + 0.5 * b);
                planes[2 * size + i] = Clamp(128 + 0.5 * r - 0.418688 * g - 0.081312 * b);
            }
        }
    }

    private static byte Clamp(double value)
    {
        return value < 0 ? (byte)0 : value > 255 ? (byte)255 : (byte)(value + 0.5);
    }
}
