using System.Runtime.InteropServices;

/// <summary>The IPP JPEG decoder and its colour conversions (native library ippDecoders).</summary>
public static unsafe class IppJpegNative
{
    private const string LibraryName = "ippDecoders";

    /// <summary>Reads the JPEG's frame header; 0 on success.</summary>
    [DllImport(LibraryName, EntryPoint = "ippJpegGetInfo", CallingConvention = CallingConvention.Cdecl)]
    public static extern int GetJpegInfo(byte* source, int length, int* width, int* height, int* channels,
        Gardalor.Ipp_JPEG_COLOR* color, Gardalor.Ipp_JPEG_SAMPLING* sampling, Gardalor.Ipp_JPEG_MODE* mode, int* precision);

    /// <summary>
    /// Mode 1 decodes into the pixels (rows of stride bytes) and the planes, mode 2 into the planes only;
    /// planesFilled[0] is set when the planes are filled. 0 on success (-666: decoded with warnings).
    /// </summary>
    [DllImport(LibraryName, EntryPoint = "ippJpegDecode", CallingConvention = CallingConvention.Cdecl)]
    public static extern int DecodeJpeg(byte* source, int length, int mode, byte** pixels, int* width, int* height, int* stride,
        byte** planes, byte* planesFilled, double* quality);

    [DllImport(LibraryName, EntryPoint = "ippJpegYCbCr444ToBgr", CallingConvention = CallingConvention.Cdecl)]
    public static extern int YCbCr444ToBgr(byte[] source, int width, int height, byte[] destination);

    [DllImport(LibraryName, EntryPoint = "ippJpegYCbCr422ToBgr", CallingConvention = CallingConvention.Cdecl)]
    public static extern int YCbCr422ToBgr(byte[] source, int width, int height, byte[] destination);

    [DllImport(LibraryName, EntryPoint = "ippJpegGrayToBgr", CallingConvention = CallingConvention.Cdecl)]
    public static extern int GrayToBgr(byte[] source, int width, int height, byte[] destination);
}
