/*
 * Adapts an FFmpeg decoder built for the CODEC_ID_MPEG4_I codec id to the video decoder interface,
 * mostly by forwarding each call to it. The constructor creates and opens the decoder, so
 * Configure ignores codec data and returns 0. Plain and cached decoding reach the same Decode
 * call, and export always asks for Rgb24.
 */
using Gardalor;
using Gardalor.Decoders.Decoders.Video.Common;
using Gardalor.PlatformInvoke.FFmpeg;
using System;

internal class FfmpegDecoderWrapper : IVideoDecoder, IDisposable
{
  private readonly FFmpegDecoder _decoder;

  public FfmpegDecoderWrapper(McPixelFormats pixelFormat, IppScaleQuality scaleQuality,Int32Size outputSize) {
    _decoder = new FFmpegDecoder(FFmpegCodecId.CODEC_ID_MPEG4_I, pixelFormat,scaleQuality,outputSize);
    _decoder.Open();
  }
  public override Byte[] EncodedData => _decoder.EncodedData;
  public override Boolean IsInitialized => _decoder.IsReady;
  public override Int32 Configure(Byte[] codecData) => 0;
  public override DecodeStatus DecodeFrame(EncodedFrame encodedFrame, DecodeRequest request,
    ref DecodedFrame2 decodedFrame) => _decoder.Decode(encodedFrame, request, ref decodedFrame);

  public override DecodeStatus DecodeFrameCached(EncodedFrame encodedFrame, DecodeRequest request,
    ref DecodedFrame2 decodedFrame) => _decoder.Decode(encodedFrame, request, ref decodedFrame);

  /// <summary>
  /// Dependent decoding is not supported here; any call throws InvalidOperationException.
  /// </summary>
  public override DecodeStatus DecodeDependent(EncodedFrame encodedFrame, DecodeRequest request,
    ref DecodedFrame2 decodedFrame) => throw new InvalidOperationException("Decode_B");

  public override Boolean ExportFrame(ref Byte[] buffer,ref Int32 length,Int32Size size) => _decoder.CopyFrame(ref buffer,ref length, size, McPixelFormats.Rgb24);
  public override void Release() => _decoder.Release();
  public void Dispose() { _decoder.Dispose(); }
}
