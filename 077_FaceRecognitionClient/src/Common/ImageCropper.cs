using System;
using System.Drawing;
using Gardalor;

namespace FaceRecognition.Client.Common
{
    /// <summary>Cuts a rectangle out of a 24-bit picture (the rectangle is clipped to the picture).</summary>
    internal static class ImageCropper
    {
        public static ImageData Crop(ImageData image, Rectangle rect)
        {
            rect.Intersect(new Rectangle(0, 0, image.Width, image.Height));
            int bytesPerPixel = image.BitPerPixel / 8;
            int stride = rect.Width * bytesPerPixel;
            var data = new byte[stride * rect.Height];
            for (int row = 0; row < rect.Height; row++)
            {
                Buffer.BlockCopy(image.Data, (rect.Y + row) * image.Stride + rect.X * bytesPerPixel, data, row * stride, stride);
            }

            return new ImageData(rect.Width, rect.Height, data, image.Timestamp, image.BitPerPixel, stride);
        }
    }
}
