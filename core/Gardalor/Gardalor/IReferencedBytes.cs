using System;

namespace Gardalor
{
    /// <summary>
    /// A buffer lent by an <see cref="IBytesMemoryManager"/>; disposing it gives it back.
    /// </summary>
    public interface IReferencedBytes : IDisposable
    {
        byte[] Data { get; }

        int Length { get; }

        /// <summary>The array the bytes stand in, from Offset on.</summary>
        byte[] Buffer { get; }

        int Offset { get; }
    }
}
