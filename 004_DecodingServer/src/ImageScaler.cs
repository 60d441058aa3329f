using Gardalor;

/// <summary>Scales pictures of interleaved 8-bit channels.</summary>
public static class ImageScaler
{
    public static void ResizeBgr24(byte[] source, byte[] target, int targetOffset, int width, int height, int sourceStride,
        int targetWidth, int targetHeight, int targetStride)
    {
        Resize(source, target, targetOffset, width, height, 3, sourceStride, targetWidth, targetHeight, targetStride, IppScaleQuality.IQ_BILINEAR);
    }

    /// <summary>
    /// Scales width x height pixels of the source into targetWidth x targetHeight pixels of the target,
    /// from targetOffset on: nearest pixel, or bilinear for the other qualities.
    /// </summary>
    public static void Resize(byte[] source, byte[] target, int targetOffset, int width, int height, int channels, int sourceStride,
        int targetWidth, int targetHeight, int targetStride, IppScaleQuality quality)
    {
        double stepX = (double)width / targetWidth;
        double stepY = (double)height / targetHeight;
        for (int y = 0; y < targetHeight; y++)
        {
            double sourceY = System.Math.Max(0, (y + 0.5) * stepY - 0.5);
            int y0 = System.Math.Min((int)sourceY, height - 1);
            int y1 = System.Math.Min(y0 + 1, height - 1);
            double fy = sourceY - y0;
            int row = targetOffset + y * targetStride;
            for (int x = 0; x < targetWidth; x++)
            {
                double sourceX = System.Math.Max(0, (x + 0.5) * stepX - 0.5);
                int x0 = System.Math.Min((int)sourceX, width - 1);
                int x1 = System.Math.Min(x0 + 1, width - 1);
                double fx = sourceX - x0;
                for (int c = 0; c < channels; c++)
                {
                    if (quality == IppScaleQuality.IQ_NEAREST)
                    {
                        int nearestX = System.Math.Min((int)(x * stepX), width - 1);
                        int nearestY = System.Math.Min((int)(y * stepY), height - 1);
                        target[row + x * channels + c] = source[nearestY * sourceStride + nearestX * channels + c];
                        continue;
                    }
                    double top = source[y0 * sourceStride + x0 * channels + c] * (1 - fx) + source[y0 * sourceStride + x1 * channels + c] * fx;
                    double bottom = source[y1 * sourceStride + x0 * channels + c] * (1 - fx) + source[y1 * sourceStride + x1 * channels + c] * fx;
                    target[row + x * channels + c] = (byte)(top * (1 - fy) + bottom * fy + 0.5);
                }
            }
        }
    }
}
