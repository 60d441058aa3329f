using System;
using System.Drawing;

namespace Gardalor.Services
{
    public class ImageCreator : IImageCreator
    {
        public IReferencedImage GetReferenceImageFromReferenceBytes(DateTime timestamp, Size size, int stride, int bitPerPixel, IReferencedBytes bytes)
        {
            return new ReferencedImage(size, stride, bitPerPixel, bytes);
        }
    }
}
