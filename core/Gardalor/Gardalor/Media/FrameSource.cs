using System;
using System.Drawing;
using System.IO;

namespace Gardalor.Media
{
    /// <summary>
    /// A frame as a picture file (JPEG, PNG, BMP) that is decoded on demand. Each GetFrame gives a new
    /// bitmap that belongs to the caller and outlives the source.
    /// </summary>
    public sealed class FrameSource : IDisposable
    {
        private byte[] _picture;

        public FrameSource(byte[] picture)
        {
            _picture = picture;
        }

        public Bitmap GetFrame()
        {
            if (_picture == null)
            {
                throw new ObjectDisposedException(nameof(FrameSource));
            }
            using (var stream = new MemoryStream(_picture))
            using (Image image = Image.FromStream(stream))
            {
                return new Bitmap(image);
            }
        }

        public void Dispose()
        {
            _picture = null;
        }
    }
}
