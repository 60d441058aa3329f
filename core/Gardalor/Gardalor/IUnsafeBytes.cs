using System;

namespace Gardalor
{
    /// <summary>
    /// Bytes fixed in memory for native-style access while the holder is not disposed.
    /// </summary>
    public interface IUnsafeBytes : IDisposable
    {
        IntPtr Ptr { get; }

        int Length { get; }
    }
}
