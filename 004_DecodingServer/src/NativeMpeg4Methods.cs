using System;
using System.Runtime.InteropServices;

/// <summary>The IPP MPEG-4 part 2 decoder (native library ippDecoders); every call returns 0 on success.</summary>
internal static unsafe class NativeMpeg4Methods
{
    private const string LibraryName = "ippDecoders";

    /// <summary>Opens a decoder on the codec data (a key frame with its headers) and gives its six handles.</summary>
    [DllImport(LibraryName, EntryPoint = "ippMpeg4DecoderInitialize", CallingConvention = CallingConvention.Cdecl)]
    public static extern int Initialize(byte* codecData, uint length, IntPtr* spec, IntPtr* info, IntPtr* state, IntPtr* buffer, IntPtr* frame, IntPtr* output);

    [DllImport(LibraryName, EntryPoint = "ippMpeg4GetWidth", CallingConvention = CallingConvention.Cdecl)]
    public static extern int GetWidth(IntPtr* info);

    [DllImport(LibraryName, EntryPoint = "ippMpeg4GetHeight", CallingConvention = CallingConvention.Cdecl)]
    public static extern int GetHeight(IntPtr* info);

    /// <summary>Drops the frames the decoder holds.</summary>
    [DllImport(LibraryName, EntryPoint = "ippMpeg4ResetBuffer", CallingConvention = CallingConvention.Cdecl)]
    public static extern int ResetBuffer(IntPtr* buffer);

    /// <summary>
    /// Decodes a frame: mode 1 gives the YUY2 picture (output, length) and the 4:2:0 planes, mode 2 the planes
    /// only; until the decoder has a picture the planes repeat the previous ones.
    /// </summary>
    [DllImport(LibraryName, EntryPoint = "ippMpeg4Decode", CallingConvention = CallingConvention.Cdecl)]
    public static extern int Decode(byte* input, uint length, IntPtr* spec, IntPtr* info, IntPtr* state, IntPtr* frame, IntPtr* output,
        byte** outputData, uint* outputLength, int mode, short* coefficients, byte* planes, byte* previousPlanes, byte* scratch);

    /// <summary>Frees the decoder and zeroes its handles.</summary>
    [DllImport(LibraryName, EntryPoint = "ippMpeg4Release", CallingConvention = CallingConvention.Cdecl)]
    public static extern int Release(IntPtr* spec, IntPtr* info, IntPtr* state, IntPtr* buffer, IntPtr* frame, IntPtr* output);
}
