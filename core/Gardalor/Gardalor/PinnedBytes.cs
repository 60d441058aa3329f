using System;
using System.Runtime.InteropServices;

namespace Gardalor
{
    /// <summary>
    /// Fixes an array in memory until disposed and hands out its address.
    /// </summary>
    public sealed class PinnedBytes : IUnsafeBytes
    {
        private GCHandle _handle;

        public PinnedBytes(byte[] data, int length)
        {
            _handle = GCHandle.Alloc(data, GCHandleType.Pinned);
            Length = length;
        }

        public IntPtr Ptr => _handle.AddrOfPinnedObject();

        public int Length { get; }

        public void Dispose()
        {
            if (_handle.IsAllocated)
            {
                _handle.Free();
            }
        }
    }
}
