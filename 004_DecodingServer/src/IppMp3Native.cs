/*
 * Binds the native ippMP3Decoder library with cdecl. DecoderInit returns a handle, which
 * DecoderGetFrame and DecoderFinalize then receive by value.
 */
#region Using directives

using System;
using System.Runtime.InteropServices;

#endregion

public static class IppMp3Native
{
  private const string LibraryName = "ippMP3Decoder";

  [DllImport(LibraryName, EntryPoint = "decoder_init", CallingConvention = CallingConvention.Cdecl)]
  public static extern IntPtr DecoderInit();

  /// <summary>
  /// Input is a raw pointer and length. Out parameters report an output pointer and its size, a
  /// consumed count, the sample rate and the channel count.
  /// </summary>
  [DllImport(LibraryName, EntryPoint = "decoder_getframe", CallingConvention = CallingConvention.Cdecl)]
  public static extern int DecoderGetFrame(IntPtr decoder, IntPtr input, int inputSize, out IntPtr output, out int outputSize, out int consumed, out int sampleRate, out int channels);

  [DllImport(LibraryName, EntryPoint = "decoder_finalize", CallingConvention = CallingConvention.Cdecl)]
  public static extern int DecoderFinalize(IntPtr decoder);
}
