using System.Drawing;

namespace Gardalor.Services
{
    public class ReferencedImage : IReferencedImage
    {
        private readonly IReferencedBytes _bytes;

        public ReferencedImage(Size size, int stride, int bitPerPixel, IReferencedBytes bytes)
        {
            Size = size;
            Stride = stride;
            BitPerPixel = bitPerPixel;
            _bytes = bytes;
        }

        public Size Size { get; }

        public int Stride { get; }

        public int BitPerPixel { get; }

        public byte[] Data => _bytes.Data;

        public IUnsafeBytes TryGetUnsafeBytes()
        {
            return new PinnedBytes(_bytes.Data, Stride * Size.Height);
        }

        public void Dispose()
        {
        }
    }
}
