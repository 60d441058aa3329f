using System;

namespace Gardalor.Services
{
    /// <summary>
    /// An image laid out in a lent buffer (see <see cref="IImageCreator"/>); disposing it leaves the buffer to its owner.
    /// </summary>
    public interface IReferencedImage : IDisposable
    {
        System.Drawing.Size Size { get; }

        int Stride { get; }

        int BitPerPixel { get; }

        /// <summary>
        /// The image's bytes fixed in memory; dispose the result when done.
        /// </summary>
        IUnsafeBytes TryGetUnsafeBytes();
    }
}
