using System;
using System.Drawing;

namespace Gardalor.Services
{
    /// <summary>
    /// Makes images over buffers the caller already holds, so no pixel memory is allocated per frame.
    /// </summary>
    public interface IImageCreator
    {
        IReferencedImage GetReferenceImageFromReferenceBytes(DateTime timestamp, Size size, int stride, int bitPerPixel, IReferencedBytes bytes);
    }
}
