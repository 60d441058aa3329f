using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media.Imaging;

namespace GUISDK.Helpers
{
    /// <summary>
    /// Turns GDI bitmaps into WPF images.
    /// </summary>
    public static class BitmapImageUtils
    {
        /// <summary>
        /// A frozen WPF copy of the bitmap (through PNG, so transparency is kept).
        /// </summary>
        public static BitmapSource BitmapSourceFromBitmap(Bitmap bitmap)
        {
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                stream.Position = 0;
                var image = new BitmapImage();
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
                image.Freeze();
                return image;
            }
        }
    }
}
