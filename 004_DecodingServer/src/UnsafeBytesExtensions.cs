/*
 * Copies unsafe byte regions into managed arrays and makes views that start at an offset inside a
 * region.
 */
using Gardalor;
using System.Runtime.InteropServices;

internal static class UnsafeBytesExtensions
{
    public static byte[] ToByteArray(this IUnsafeBytes bytes)
    {
        byte[] result = new byte[bytes.Length];
        // An empty region gives an empty array without touching the pointer.
        if (bytes.Length != 0)
        {
            Marshal.Copy(bytes.Ptr, result, 0, bytes.Length);
        }
        return result;
    }

    /// <summary>The bytes from the offset on, while the bytes are held.</summary>
    public static IUnsafeBytes CreateSubBytes(this IUnsafeBytes bytes, int offset)
    {
        return new PinnedSubBytes(bytes.Ptr + offset, bytes.Length - offset);
    }

    private class PinnedSubBytes : IUnsafeBytes
    {
        public PinnedSubBytes(System.IntPtr ptr, int length)
        {
            Ptr = ptr;
            Length = length;
        }

        public System.IntPtr Ptr { get; }

        public int Length { get; }

        /// <summary>
        /// A sub-view does not own its memory, so disposing it does nothing and the parent must
        /// stay valid while the view is in use.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
