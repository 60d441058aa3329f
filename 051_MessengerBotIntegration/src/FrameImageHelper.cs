using System.Drawing;
using System.Drawing.Imaging;

/// <summary>Makes frames JPEG can take: 24-bit RGB pictures.</summary>
internal static class FrameImageHelper
{
    public static bool RequiresConversion(Bitmap image)
    {
        return image.PixelFormat != PixelFormat.Format24bppRgb && image.PixelFormat != PixelFormat.Format32bppRgb;
    }

    public static Bitmap ConvertFrame(Bitmap image)
    {
        var converted = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb);
        using (Graphics graphics = Graphics.FromImage(converted))
        {
            graphics.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height));
        }
        return converted;
    }
}
