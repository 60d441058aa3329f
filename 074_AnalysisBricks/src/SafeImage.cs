using System;
using System.Runtime.InteropServices;

namespace Analysis.Bricks
{
    /// <summary>
    /// A 24-bit image (3 bytes a pixel, rows Stride bytes apart) read by byte offset, over native
    /// memory or an array.
    /// </summary>
    public class SafeImage
    {
        private readonly IntPtr _ptr;
        private readonly byte[] _data;

        public SafeImage(IntPtr ptr, int width, int height, int stride, ulong timestamp)
        {
            _ptr = ptr;
            Width = width;
            Height = height;
            Stride = stride;
            Timestamp = timestamp;
        }

        internal SafeImage(byte[] data, int width, int height, int stride, ulong timestamp)
            : this(IntPtr.Zero, width, height, stride, timestamp)
        {
            _data = data;
        }

        public int Width { get; }

        public int Height { get; }

        public int Stride { get; }

        /// <summary>
        /// In ticks.
        /// </summary>
        public ulong Timestamp { get; }

        public byte this[int offset] => _data != null ? _data[offset] : Marshal.ReadByte(_ptr, offset);
    }
}
