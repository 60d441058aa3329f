/*
 * Sets a bitmap's horizontal and vertical resolution, forcing an axis back to 96 only when
 * IsScaling reports true. IsScaling returns false, so the requested values reach SetResolution
 * unchanged.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

public static class BitmapExtensions
{
    private const float DefaultResolutionX = 96;
    private const float DefaultResolutionY = 96;

    public static void SetDpi(this Bitmap bitmap, float dpiX, float dpiY)
    {
        if (IsScaling())
        {
            // A difference larger than float.Epsilon counts as "not 96".
            if (Math.Abs(dpiX - DefaultResolutionX) > float.Epsilon)
            {
                dpiX = DefaultResolutionX;
            }

            if (Math.Abs(dpiY - DefaultResolutionY) > float.Epsilon)
            {
                dpiY = DefaultResolutionY;

            }
        }

        bitmap.SetResolution(dpiX, dpiY);
    }

    private static bool IsScaling()
    {
        return false;
    }
}
