using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Dalledor.Verify;

namespace Dalledor.Imaging
{
    /// <summary>A colour image: three bytes (blue, green, red) a pixel, row after row.</summary>
    public sealed class ColorMatrix : IImageMatrix
    {
        public ColorMatrix()
        {
            Data = new byte[0];
        }

        public int Width { get; private set; }

        public int Height { get; private set; }

        public byte[] Data { get; private set; }

        public void Resize(int width, int height)
        {
            if (width == Width && height == Height)
                return;
            Width = width;
            Height = height;
            Data = new byte[width * height * 3];
        }

        /// <summary>Takes the pixels of a picture.</summary>
        public void Load(Bitmap bitmap)
        {
            Argument.IsNotNull(bitmap, nameof(bitmap));
            Resize(bitmap.Width, bitmap.Height);
            var bits = bitmap.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            try
            {
                for (var y = 0; y < Height; y++)
                    Marshal.Copy(bits.Scan0 + y * bits.Stride, Data, y * Width * 3, Width * 3);
            }
            finally
            {
                bitmap.UnlockBits(bits);
            }
        }

        /// <summary>Draws the area into a 24-bit picture of the area's size; false when the picture doesn't fit.</summary>
        public bool FillBitmap(Bitmap bitmap, Rectangle area)
        {
            if (bitmap == null || bitmap.Width != area.Width || bitmap.Height != area.Height || bitmap.PixelFormat != PixelFormat.Format24bppRgb
                || area.X < 0 || area.Y < 0 || area.Right > Width || area.Bottom > Height)
                return false;
            var bits = bitmap.LockBits(new Rectangle(0, 0, area.Width, area.Height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            try
            {
                for (var y = 0; y < area.Height; y++)
                    Marshal.Copy(Data, ((area.Y + y) * Width + area.X) * 3, bits.Scan0 + y * bits.Stride, area.Width * 3);
            }
            finally
            {
                bitmap.UnlockBits(bits);
            }
            return true;
        }

        public Bitmap CreateBitmap(Rectangle area)
        {
            var bitmap = new Bitmap(area.Width, area.Height, PixelFormat.Format24bppRgb);
            FillBitmap(bitmap, area);
            return bitmap;
        }

        public Bitmap CreateBitmap() => CreateBitmap(new Rectangle(0, 0, Width, Height));

        /// <summary>Copies an area to (x, y) of another colour image.</summary>
        public void CopyTo(ColorMatrix target, Rectangle area, int x, int y)
        {
            Argument.IsNotNull(target, nameof(target));
            var rows = Math.Min(area.Height, target.Height - y);
            var columns = Math.Min(area.Width, target.Width - x);
            for (var row = 0; row < rows; row++)
                Buffer.BlockCopy(Data, ((area.Y + row) * Width + area.X) * 3, target.Data, ((y + row) * target.Width + x) * 3, columns * 3);
        }

        /// <summary>Copies an area to (x, y) of a grey image, as grey levels.</summary>
        public void CopyTo(Matrix target, Rectangle area, int x, int y)
        {
            Argument.IsNotNull(target, nameof(target));
            var rows = Math.Min(area.Height, target.Height - y);
            var columns = Math.Min(area.Width, target.Width - x);
            for (var row = 0; row < rows; row++)
            for (var column = 0; column < columns; column++)
            {
                var j = ((area.Y + row) * Width + area.X + column) * 3;
                target.Data[(y + row) * target.Width + x + column] = (byte)((Data[j] * 114 + Data[j + 1] * 587 + Data[j + 2] * 299) / 1000);
            }
        }
    }
}
