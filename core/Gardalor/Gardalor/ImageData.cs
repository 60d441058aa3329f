using System;
using System.Drawing;

namespace Gardalor
{
    /// <summary>
    /// One decoded frame: its size, row stride in bytes, bits per pixel, pixel bytes and timestamp.
    /// </summary>
    [Serializable]
    public class ImageData
    {
        public ImageData()
        {
        }

        public ImageData(int width, int height, byte[] data, DateTime timestamp, int bitPerPixel, int stride)
        {
            Size = new Size(width, height);
            Data = data;
            Timestamp = timestamp;
            BitPerPixel = bitPerPixel;
            Stride = stride;
        }

        /// <summary>
        /// Copies the frame, its pixel bytes included.
        /// </summary>
        public ImageData(ImageData source)
            : this(source.Size.Width, source.Size.Height, source.Data == null ? null : (byte[])source.Data.Clone(), source.Timestamp, source.BitPerPixel, source.Stride)
        {
        }

        public Size Size { get; set; }

        public int Width => Size.Width;

        public int Height => Size.Height;

        public int Stride { get; set; }

        public int BitPerPixel { get; set; }

        public byte[] Data { get; set; }

        public DateTime Timestamp { get; set; }
    }
}
