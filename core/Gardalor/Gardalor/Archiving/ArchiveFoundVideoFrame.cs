using System;

namespace Gardalor.Archiving
{
    /// <summary>
    /// The archive's video frame nearest to an asked time, decoded to 24-bit pixels (BGR, rows of
    /// Stride bytes); FrameTime is null when the archive has no frame there.
    /// </summary>
    public class ArchiveFoundVideoFrame
    {
        public static readonly ArchiveFoundVideoFrame NotFound = new ArchiveFoundVideoFrame(null, 0, 0, null, 0);

        public ArchiveFoundVideoFrame(DateTime? frameTime, int width, int height, byte[] bytes, int stride)
        {
            FrameTime = frameTime;
            Width = width;
            Height = height;
            Bytes = bytes;
            Stride = stride;
        }

        public DateTime? FrameTime { get; }

        public int Width { get; }

        public int Height { get; }

        public byte[] Bytes { get; }

        public int Stride { get; }
    }
}
