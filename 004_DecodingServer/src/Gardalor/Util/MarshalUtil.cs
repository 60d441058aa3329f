using System;
using System.Runtime.InteropServices;

namespace Gardalor.Util
{
    /// <summary>Reads of unmanaged memory.</summary>
    internal static class MarshalUtil
    {
        public static byte ReadByte(IntPtr address)
        {
            return Marshal.ReadByte(address);
        }
    }
}
