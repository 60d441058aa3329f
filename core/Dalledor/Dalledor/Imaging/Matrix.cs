using System.Drawing;
using Dalledor.Verify;

namespace Dalledor.Imaging
{
    /// <summary>A grey image: one byte a pixel, row after row.</summary>
    public sealed class Matrix : IImageMatrix
    {
        public Matrix()
            : this(0, 0)
        {
        }

        /// <summary>Wraps the given pixels (not copied) or makes new ones.</summary>
        public Matrix(int width, int height, byte[] data = null)
        {
            Argument.IsNotNegative(width, nameof(width));
            Argument.IsNotNegative(height, nameof(height));
            Argument.IsTrue(data == null || data.Length == width * height, nameof(data), "Wrong size.");
            Width = width;
            Height = height;
            Data = data ?? new byte[width * height];
        }

        /// <summary>The grey levels of a picture (ITU-R 601 luma).</summary>
        public Matrix(Bitmap bitmap)
        {
            Argument.IsNotNull(bitmap, nameof(bitmap));
            var color = new ColorMatrix();
            color.Load(bitmap);
            Width = color.Width;
            Height = color.Height;
            Data = new byte[Width * Height];
            for (int i = 0, j = 0; i < Data.Length; i++, j += 3)
                Data[i] = (byte)((color.Data[j] * 114 + color.Data[j + 1] * 587 + color.Data[j + 2] * 299) / 1000);
        }

        public int Width { get; private set; }

        public int Height { get; private set; }

        public byte[] Data { get; private set; }

        /// <summary>Copies the grey image into a colour one of the same size.</summary>
        public void CopyTo(ColorMatrix target)
        {
            Argument.IsNotNull(target, nameof(target));
            target.Resize(Width, Height);
            for (int i = 0, j = 0; i < Data.Length; i++, j += 3)
                target.Data[j] = target.Data[j + 1] = target.Data[j + 2] = Data[i];
        }
    }
}
