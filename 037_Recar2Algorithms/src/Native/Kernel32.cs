using System;

namespace Native
{
    /// <summary>
    /// The memory copy the matrices use. The Windows kernel's copy routine is not there on every
    /// platform the SDK runs on, so the bytes are copied with the runtime's own block copy.
    /// </summary>
    internal static unsafe class Kernel32
    {
        public static void CopyMemory(IntPtr destination, IntPtr source, int length)
        {
            CopyMemory((byte*)destination, (byte*)source, length);
        }

        public static void CopyMemory(byte* destination, byte* source, int length)
        {
            Buffer.MemoryCopy(source, destination, length, length);
        }
    }
}
