using System;
using System.Runtime.InteropServices;

namespace Gardalor.Decoders.PlatformInvoke
{
    /// <summary>The IPP H.264 decoder (native library ippDecoders); every call returns 0 on success.</summary>
    internal static unsafe class NativeH264Methods
    {
        private const string LibraryName = "ippDecoders";

        /// <summary>Opens a decoder on the codec data (a key frame with its parameter sets) and gives its handles.</summary>
        [DllImport(LibraryName, EntryPoint = "ippH264DecoderInitialize", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Initialize(byte* codecData, uint length, IntPtr* spec, IntPtr* info, IntPtr* frame, IntPtr* output,
            IppDeinterlacingMethod deinterlacingMethod);

        [DllImport(LibraryName, EntryPoint = "ippH264GetWidth", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetWidth(IntPtr* info);

        [DllImport(LibraryName, EntryPoint = "ippH264GetHeight", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetHeight(IntPtr* info);

        /// <summary>Decodes a frame; the YUY2 picture comes out when the decoder has one (else the length is 0).</summary>
        [DllImport(LibraryName, EntryPoint = "ippH264Decode", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Decode(byte* input, uint length, IntPtr* spec, IntPtr* info, IntPtr* frame, IntPtr* output,
            byte** outputData, uint* outputLength);

        /// <summary>Frees the decoder and zeroes its handles.</summary>
        [DllImport(LibraryName, EntryPoint = "ippH264Release", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Release(IntPtr* spec, IntPtr* info, IntPtr* frame, IntPtr* output);
    }
}
