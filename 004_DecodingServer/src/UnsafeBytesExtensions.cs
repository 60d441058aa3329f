using Gardalor;
using System.Runtime.InteropServices;

internal static class UnsafeBytesExtensions
{
    public static byte[] ToByteArray(this IUnsafeBytes bytes)
    {
        byte[] result = new byte[bytes.Length];
        // Marshal.Copy is skipped for an empty source, so a zero-length input always yields an
        // empty array without touching Ptr.
        if (bytes.Length != 0)
        {
            Marshal.Copy(bytes.Ptr, result, 0, bytes.Length);
        }
        return result;
    }
}
