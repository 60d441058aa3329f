/*
 * Decodes H.264 through native methods whose state sits behind four handles for spec, info, frame
 * and output. Configure frees any earlier session and initializes from codec data. On success it
 * records the dimensions, rounded up to multiples of 8, and stores the handles. Release hands the
 * handles back to native code and clears the initialized flag. Both run under one lock, while
 * DecodeDependent reads the handles without it. Dispose and the finalizer both end in Release,
 * which logs a failure rather than throwing.
 */
using System;
using Gardalor;
using Gardalor.Decoders.Decoders.Video.Common;
using Gardalor.Decoders.PlatformInvoke;

using IppDeinterlacingMethod = Gardalor.Decoders.PlatformInvoke.IppDeinterlacingMethod;
using IppScaleQuality = Gardalor.IppScaleQuality;

internal class H264IppDecoder : VideoDecoderBase2,IDisposable
{
  private readonly IppDeinterlacingMethod _deinterlacingMethod;

  private Boolean _initialized;
  private Boolean _disposed;
  private Byte[] _encodedData;
  private Int32 _lumaSize;
  private Int32 _chromaSize;
  private readonly Object _syncRoot = new Object();

  public override Boolean IsInitialized => _initialized;
  public override Byte[] EncodedData => _encodedData;

  private IntPtr _specHandle = IntPtr.Zero;
  private IntPtr _infoHandle = IntPtr.Zero;
  private IntPtr _frameHandle = IntPtr.Zero;
  private IntPtr _outputHandle = IntPtr.Zero;

  /// <summary>
  /// The deinterlacing method is fixed for the decoder's lifetime and is passed to native code on
  /// every Configure; output is Yuy2.
  /// </summary>
  public H264IppDecoder(IppDeinterlacingMethod deinterlacingMethod = IppDeinterlacingMethod.BlendDecimate30P) {
    _deinterlacingMethod = deinterlacingMethod;
    PixelFormat = McPixelFormats.Yuy2;
  }
  public override unsafe Int32 Configure(Byte[] codecData) {
    lock (_syncRoot) {
      _encodedData = codecData;
      // Frees the old native session before its handle fields are overwritten; Release takes the
      // same lock, which a Monitor lets the owning thread enter again.
      Release();
      var spec = IntPtr.Zero;
      var info = IntPtr.Zero;
      var frameHandle = IntPtr.Zero;
      var output = IntPtr.Zero;
      Int32 result;
      unsafe {
        fixed (Byte* data = codecData) 
          result = NativeH264Methods.Initialize(data, (UInt32) codecData.Length, &spec, &info, &frameHandle, &output,_deinterlacingMethod);
      }
      // On a nonzero result the handle fields keep the values Release left, _initialized stays
      // false, and the native code is returned to the caller.
      if (result == 0) {
        Width =NativeH264Methods.GetWidth(&info);
        Height =NativeH264Methods.GetHeight(&info);
        // Example: a 1917x1080 stream gives an aligned size of 1920x1080, a luma size of 2073600
        // and a chroma size of 518400.
        AlignedWidth = IntegerMath.RoundUp(Width, 8);
        AlignedHeight = IntegerMath.RoundUp(Height, 8);
        _lumaSize = (AlignedWidth * AlignedHeight);
        _chromaSize = _lumaSize >> 2;
        _specHandle = spec;
        _infoHandle = info;
        _frameHandle = frameHandle;
        _outputHandle = output;
        _initialized = true;
      }
      return result;
    }
  }

  public override unsafe DecodeStatus DecodeDependent(EncodedFrame encodedFrame, DecodeRequest request
    , ref DecodedFrame2 decodedFrame) {
    var spec = _specHandle;
    var info = _infoHandle;
    var frameHandle = _frameHandle;
    var output = _outputHandle;

    Byte* outputData;
    UInt32 outputLength;
    var bytes = encodedFrame.Data;
    Int32 result;
    unsafe {
      fixed (Byte* input=&bytes.Buffer[bytes.Offset])
        result = NativeH264Methods.Decode(input, (UInt32) bytes.Length, &spec, &info, &frameHandle, &output, &outputData, &outputLength);
    }

    // On success the method reports WaitingForDependencies and only resets RequiredTypes;
    // decodedFrame's data is left as it was.
    if (result != 0) return DecodeStatus.Fail;

    decodedFrame.RequiredTypes = default(VideoRequiredTypes);
    return DecodeStatus.WaitingForDependencies;
  }

  ~H264IppDecoder() {
    Dispose(false);
  }
  public override unsafe void Release() {
    lock (_syncRoot) {
      if (_initialized) {
        var spec = _specHandle;
        var info = _infoHandle;
        var frameHandle = _frameHandle;
        var output = _outputHandle;
        // Native code receives the handles' addresses so it can rewrite them; the results are
        // copied back into the fields.
        NativeH264Methods.Release(&spec, &info, &frameHandle, &output);
        _specHandle = spec;
        _infoHandle = info;
        _frameHandle = frameHandle;
        _outputHandle = output;

        _initialized = false;
      }
    }
  }
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }
  private void Dispose(Boolean disposing)
  {
    // The _disposed flag turns every Dispose after the first, including the finalizer's, into a
    // no-op.
    if (!_disposed) {
      try{
        Release();
      }
      catch (Exception exception) {
        DecoderLogs.Error(exception, "Error cleaning the resources of an alternative H264 decoder.Try to select the main decoder for this thread.");
      }
      _disposed = true;
    }
  }
}
