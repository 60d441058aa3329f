/*
 * P/Invoke bindings into the native McLibav library, all declared with the cdecl calling
 * convention. CreateEx writes a decoder handle into the caller's IntPtr. The other decoder entry
 * points receive that handle to configure output, take input and extradata buffers, decode, and
 * report sizes and data. FreeDecoder also receives it.
 */
#region Using directives

using System;
using System.Runtime.InteropServices;

using Gardalor.PlatformInvoke.FFmpeg;

#endregion

internal static class FFmpegNative
{
    private const string LibraryName = "McLibav";

    /// <summary>
    /// The handle is passed by ref so the native side can store the created decoder pointer in the
    /// caller's variable. The int result is returned to the caller unchanged.
    /// </summary>
    [DllImport(LibraryName, EntryPoint = "CreateEX", CallingConvention = CallingConvention.Cdecl)]
    public static extern int CreateEx(ref IntPtr decoder, FFmpegCodecId codecId);

    [DllImport(LibraryName, EntryPoint = "SetOutFrameFormat", CallingConvention = CallingConvention.Cdecl)]
    public static extern int SetOutFrameFormat(ref IntPtr decoder, SwsFlags flags, FFmpegPixelFormat pixelFormat, int width, int height);

    [DllImport(LibraryName, EntryPoint = "Init", CallingConvention = CallingConvention.Cdecl)]
    public static extern int Init(ref IntPtr decoder);

    [DllImport(LibraryName, EntryPoint = "GetWidth", CallingConvention = CallingConvention.Cdecl)]
    public static extern int GetWidth(ref IntPtr decoder);

    [DllImport(LibraryName, EntryPoint = "GetHeight", CallingConvention = CallingConvention.Cdecl)]
    public static extern int GetHeight(ref IntPtr decoder);

    /// <summary>
    /// The planes and strides arrays are allocated by the caller and pinned as blittable arrays for
    /// the call, so values written natively are visible afterwards. Format, width and height come
    /// back through ref.
    /// </summary>
    [DllImport(LibraryName, EntryPoint = "GetDecoderBackBufferUnsafe", CallingConvention = CallingConvention.Cdecl)]
    public static extern int GetDecoderBackBufferUnsafe(
        ref IntPtr decoder,
        IntPtr[]  planes,
        int[]     strides,
        ref FFmpegPixelFormat pixelFormat,
        ref int width,
        ref int height);

    /// <summary>
    /// Takes no decoder handle, so it can size a buffer for any format and dimensions.
    /// </summary>
    [DllImport(LibraryName, EntryPoint = "CalculateBufferSize", CallingConvention = CallingConvention.Cdecl)]
    public static extern int CalculateBufferSize(FFmpegPixelFormat pixelFormat, int width, int height);

    [DllImport(LibraryName, EntryPoint = "CalculatePlaneOffsetsAndStrides", CallingConvention = CallingConvention.Cdecl)]
    public static extern int CalculatePlaneOffsetsAndStrides(
        IntPtr buffer,
        FFmpegPixelFormat pixelFormat,
        int width,
        int height,
        IntPtr[] planes,
        int[]    strides);

    [DllImport(LibraryName, EntryPoint = "GetOutPixelFormat", CallingConvention = CallingConvention.Cdecl)]
    public static extern FFmpegPixelFormat GetOutPixelFormat(ref IntPtr decoder);

    /// <summary>
    /// The buffer is a raw pointer, so the memory must stay valid and unmoved for the duration of
    /// the call.
    /// </summary>
    [DllImport(LibraryName, EntryPoint = "SetInputBuffer", CallingConvention = CallingConvention.Cdecl)]
    public static extern int SetInputBuffer(ref IntPtr decoder, IntPtr buffer, uint size);

    [DllImport(LibraryName, EntryPoint = "SetExtradataBuffer", CallingConvention = CallingConvention.Cdecl)]
    public static extern int SetExtradataBuffer(ref IntPtr decoder, IntPtr buffer, uint size);

    [DllImport(LibraryName, EntryPoint = "Decode", CallingConvention = CallingConvention.Cdecl)]
    public static extern int Decode(ref IntPtr decoder);

    [DllImport(LibraryName, EntryPoint = "GetOutBufferSize", CallingConvention = CallingConvention.Cdecl)]
    public static extern int GetOutBufferSize(ref IntPtr decoder);

    [DllImport(LibraryName, EntryPoint = "FillOutBuffer", CallingConvention = CallingConvention.Cdecl)]
    public static extern int FillOutBuffer(ref IntPtr decoder, IntPtr buffer, uint size);

    [DllImport(LibraryName, EntryPoint = "FreeDecoder", CallingConvention = CallingConvention.Cdecl)]
    public static extern int FreeDecoder(ref IntPtr decoder);

    /// <summary>
    /// Unlike the other decoder calls, this one takes the handle by value. Its bool return is
    /// marshaled by default as a four-byte Win32 BOOL.
    /// </summary>
    [DllImport(LibraryName, EntryPoint = "GetPicInfo", CallingConvention = CallingConvention.Cdecl)]
    public static extern bool GetPicInfo(IntPtr decoder);

    [DllImport(LibraryName, EntryPoint = "GetOriginalWidth", CallingConvention = CallingConvention.Cdecl)]
    public static extern int GetOriginalWidth(ref IntPtr decoder);

    [DllImport(LibraryName, EntryPoint = "GetOriginalHeight", CallingConvention = CallingConvention.Cdecl)]
    public static extern int GetOriginalHeight(ref IntPtr decoder);
}
