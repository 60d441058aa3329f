using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Gardalor.IO
{
    /// <summary>
    /// Writes a 24-bit frame to a PNG file.
    /// </summary>
    public static class ImageFileWriter
    {
        public static void Save(ImageData image, string path)
        {
            using (var bitmap = new Bitmap(image.Size.Width, image.Size.Height, PixelFormat.Format24bppRgb))
            {
                BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, image.Size.Width, image.Size.Height),
                                                        ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
                int rowBytes = image.Size.Width * 3;
                for (int row = 0; row < image.Size.Height; row++)
                {
                    Marshal.Copy(image.Data, row * image.Stride, bitmapData.Scan0 + row * bitmapData.Stride, rowBytes);
                }

                bitmap.UnlockBits(bitmapData);
                bitmap.Save(path, ImageFormat.Png);
            }
        }
    }
}
