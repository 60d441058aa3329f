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
        /// <summary>The image file, made smaller (keeping its proportions) when it is larger than maxWidth x maxHeight.</summary>
        public static BitmapSource LoadResizedImage(string fileName, int maxWidth, int maxHeight)
        {
            var image = new BitmapImage();
            image.BeginInit();
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.UriSource = new System.Uri(fileName);
            image.EndInit();
            double scale = System.Math.Min(1.0, System.Math.Min((double)maxWidth / image.PixelWidth, (double)maxHeight / image.PixelHeight));
            if (scale >= 1.0)
            {
                return image;
            }
            var resized = new TransformedBitmap(image, new System.Windows.Media.ScaleTransform(scale, scale));
            resized.Freeze();
            return resized;
        }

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
    
        /// <summary>
        /// A photo the user picks in an open-file dialog (images only), loaded whole; null when the user
        /// cancels or the file is no picture (the user is told when showError is set).
        /// </summary>
        public static BitmapFrame TryGetPhotoFromFile(bool showError)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog { Filter = "Images (*.jpg;*.jpeg;*.png;*.bmp)|*.jpg;*.jpeg;*.png;*.bmp" };
            if (dialog.ShowDialog() != true)
            {
                return null;
            }

            try
            {
                using (var stream = File.OpenRead(dialog.FileName))
                {
                    return BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                }
            }
            catch (System.Exception ex) when (ex is IOException || ex is System.NotSupportedException || ex is System.ArgumentException)
            {
                if (showError)
                {
                    System.Windows.MessageBox.Show(ex.Message);
                }
                return null;
            }
        }
    }
}
