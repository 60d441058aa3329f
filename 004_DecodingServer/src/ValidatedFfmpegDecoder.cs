/*
 * Wraps an FFmpeg decoder fixed to H.264 as a VideoDecoderBase2 and forwards configuration,
 * decoding, export, release and disposal to it. The constructor accepts only Yuy2, Yv12 or Rgb24
 * output and does not open the decoder. Configure passes the codec data through and returns its
 * result. Plain, cached and dependent decodes all reach the same Decode call, and ExportFrame
 * always requests Rgb24.
 */
using System;
using Gardalor;
using Gardalor.Decoders.Decoders.Video.Common;
using Gardalor.Decoders.PlatformInvoke;
using Gardalor.PlatformInvoke.FFmpeg;

internal class ValidatedFfmpegDecoder: VideoDecoderBase2,IDisposable
{
  private readonly FFmpegDecoder _decoder;

  public override Byte[] EncodedData => _decoder.EncodedData;

  public override Boolean IsInitialized => _decoder.IsReady;

  public ValidatedFfmpegDecoder(McPixelFormats pixelFormat,IppScaleQuality scaleQuality,Int32Size outputSize)
  {
    // A rejected format throws ArgumentException listing the three allowed formats before any
    // FFmpeg decoder is created.
    if (pixelFormat != McPixelFormats.Yuy2 && pixelFormat != McPixelFormats.Yv12 && pixelFormat != McPixelFormats.Rgb24)
      throw new ArgumentException(String.Format("use pixel formats: {0} or {1} or {2}", McPixelFormats.Yuy2, McPixelFormats.Yv12, McPixelFormats.Rgb24));
    _decoder = new FFmpegDecoder(FFmpegCodecId.CODEC_ID_H264, pixelFormat, scaleQuality, outputSize);
  }

  public override Int32 Configure(Byte[] codecData) => _decoder.Configure(codecData);

  public override DecodeStatus DecodeFrame(EncodedFrame encodedFrame, DecodeRequest request,
    ref DecodedFrame2 decodedFrame) => _decoder.Decode(encodedFrame, request, ref decodedFrame);

  public override DecodeStatus DecodeFrameCached(EncodedFrame encodedFrame, DecodeRequest request,
    ref DecodedFrame2 decodedFrame) => _decoder.Decode(encodedFrame, request, ref decodedFrame);

  public override DecodeStatus DecodeDependent(EncodedFrame encodedFrame, DecodeRequest request,
    ref DecodedFrame2 decodedFrame) => _decoder.Decode(encodedFrame, request, ref decodedFrame);

  public override Boolean ExportFrame(ref Byte[] buffer,ref Int32 length,Int32Size size) => _decoder.CopyFrame(ref buffer,ref length, size, McPixelFormats.Rgb24);

  public override void Release() => _decoder.Release();

  public void Dispose() { _decoder.Dispose(); }
}
