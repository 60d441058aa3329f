/*
 * Decodes MPEG-4 through native methods whose state lives in six handles, and converts each
 * decoded picture for output. Configure frees any earlier session under a lock and initializes
 * from codec data. It then resets the native buffer and stores the dimensions, rounded up to
 * multiples of 8, with the luma and chroma plane sizes. DecodeFrame runs native mode 1 and copies
 * the output into the frame, then converts it directly or from the planes. DecodeBuffered runs
 * mode 2 and only expands the planes. After each successful decode its planes are kept and passed
 * back to native code on the next call.
 */
using System;
using Gardalor;
using Gardalor.Decoders.Decoders.Video.Common;

internal class Mpeg4Decoder : VideoDecoderBase2, IDisposable {
  private readonly Object _syncRoot = new Object();
  private byte[] _buffer;
  private byte[] _encodedData;
  private Int32 _lumaSize;
  private Int32 _chromaSize;

  private IntPtr _specHandle = IntPtr.Zero;
  private IntPtr _infoHandle = IntPtr.Zero;
  private IntPtr _stateHandle = IntPtr.Zero;
  private IntPtr _bufferHandle = IntPtr.Zero;
  private IntPtr _frameHandle = IntPtr.Zero;
  private IntPtr _outputHandle = IntPtr.Zero;
  private Boolean _initialized;
  /// <summary>
  /// Read by each decode call to pick the conversion path; volatile so that a change from another
  /// thread is seen without taking the lock.
  /// </summary>
  private volatile Boolean _convertDirectly;
  private Boolean _disposed;
  /// <summary>
  /// Planes from the last successful decode, null until the first one; they are fed back as the
  /// previous picture.
  /// </summary>
  private Byte[] _previousPlanes;
  private Byte _flags;

  public override Byte[] EncodedData => _encodedData;

  public override Boolean IsInitialized => _initialized;
  public Mpeg4Decoder() => PixelFormat = McPixelFormats.Yuy2;

  ~Mpeg4Decoder() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  public override unsafe Int32 Configure(Byte[] codecData) {
    lock (_syncRoot) {
      _encodedData = codecData;
      Release();
      var spec = IntPtr.Zero;
      var info = IntPtr.Zero;
      var state = IntPtr.Zero;
      var buffer = IntPtr.Zero;
      var frameHandle = IntPtr.Zero;
      var output = IntPtr.Zero;

      Int32 result;
      unsafe {
        fixed (Byte* data = codecData) {
          result = NativeMpeg4Methods.Initialize(data, (UInt32)codecData.Length, &spec, &info, &state, &buffer, &frameHandle, &output);
        }
      }

      // A failed initialize returns the native code at once, and the local handles are discarded;
      // _initialized stays false.
      if (result != 0) return result;

      Width = NativeMpeg4Methods.GetWidth(&info);
      Height = NativeMpeg4Methods.GetHeight(&info);
      AlignedWidth = IntegerMath.RoundUp(Width, 8);
      AlignedHeight = IntegerMath.RoundUp(Height, 8);

      NativeMpeg4Methods.ResetBuffer(&buffer);
      // Example: 720x576 gives a luma size of 414720 and a chroma size of 103680, one quarter of
      // luma.
      _lumaSize = (AlignedWidth * AlignedHeight);
      _chromaSize = _lumaSize >> 2;
      _specHandle = spec;
      _infoHandle = info;
      _stateHandle = state;
      _bufferHandle = buffer;
      _frameHandle = frameHandle;
      _outputHandle = output;
      _initialized = true;
      return result;
    }
  }
  public override unsafe DecodeStatus DecodeFrame(EncodedFrame encodedFrame, DecodeRequest request,
    ref DecodedFrame2 decodedFrame) {

    var spec = _specHandle;
    var info = _infoHandle;
    var state = _stateHandle;
    var frameHandle = _frameHandle;
    var output = _outputHandle;
    Byte* outputData;
    UInt32 outputLength;
    // Allocated fresh on every call: one coefficient for each aligned luma sample.
    var coefficients = new Int16[_lumaSize];
    // Six chroma sizes equal 1.5 luma sizes, the same length as the fallback previous buffer; for
    // 720x576 that is 622080 bytes.
    var planes = new Byte[_chromaSize * 6];
    // Before any successful decode, a zero-filled buffer of the same length stands in as the
    // previous planes.
    var previousPlanes = _previousPlanes ?? new Byte[AlignedWidth * AlignedHeight * 3 / 2];

    Int32 result;
    unsafe {
      // A pinned one-byte array supplies the final native argument.
      fixed (Byte* scratch = new Byte[1]) {
        var bytes = encodedFrame.Data;
        fixed (Byte* input = &bytes.Buffer[bytes.Offset], planesPtr = planes, previousPtr = &previousPlanes[0]) {
          fixed (Int16* coefficientsPtr = coefficients) {
            result = NativeMpeg4Methods.Decode(input, (UInt32)bytes.Length, &spec, &info, &state, &frameHandle, &output, &outputData, &outputLength, 1, coefficientsPtr, planesPtr, previousPtr, scratch);
          }
        }
      }
    }


    if (result != 0) return DecodeStatus.Fail;

    // Reached only on success, so a failed decode keeps the earlier planes for the next call.
    _previousPlanes = planes;

    // The data array is replaced only when its length differs from the native output length, so a
    // frame reused at a steady size keeps its array.
    if (decodedFrame.Data == null || decodedFrame.Data.LongLength != outputLength) decodedFrame.Data = new Byte[outputLength];
    // After the check above, the array length equals outputLength, so exactly the native output is
    // copied.
    System.Runtime.InteropServices.Marshal.Copy((IntPtr) outputData, decodedFrame.Data, 0, decodedFrame.Data.Length);
    decodedFrame.FrameSize = new Int32Size(Width, Height);
    decodedFrame.DisplaySize = new Int32Size(Width, Height);
    decodedFrame.PixelFormat = PixelFormat;

    if (_convertDirectly)
      FrameConverter.ConvertFrame(ref decodedFrame);
    else FrameConverter.ConvertYCbCr420ToBgr(_previousPlanes, AlignedWidth, AlignedHeight, ref decodedFrame);

    // PrimaryPicture is always added to the types the request asked for.
    decodedFrame.RequiredTypes = request.RequiredTypes | VideoRequiredTypes.PrimaryPicture;

    return DecodeStatus.Success;
  }
  public override unsafe DecodeStatus DecodeBuffered(EncodedFrame encodedFrame, DecodeRequest request,
    ref DecodedFrame2 decodedFrame) {
    // With direct conversion enabled, buffered decoding is the same as DecodeFrame.
    if (_convertDirectly) return DecodeFrame(encodedFrame, request, ref decodedFrame);
    var spec = _specHandle;
    var info = _infoHandle;
    var state = _stateHandle;
    var frameHandle = _frameHandle;
    var output = _outputHandle;
    // Mode 2 is passed with an 8-element coefficient array, and the native output pointer and
    // length are not used afterwards.
    var coefficients = new Int16[8];
    var planes = new Byte[_chromaSize * 6];
    var previousPlanes = _previousPlanes;
    if(previousPlanes==null)
    previousPlanes = new Byte[AlignedWidth * AlignedHeight * 3 / 2];

    Int32 result;
    unsafe {
      fixed (Byte* scratch = new Byte[1]) {
        var bytes = encodedFrame.Data;
        fixed (Byte* input = &bytes.Buffer[bytes.Offset], planesPtr = planes, previousPtr = &previousPlanes[0]) {
          fixed (Int16* coefficientsPtr = coefficients) {
            Byte* outputData;
            UInt32 outputLength;
            result = NativeMpeg4Methods.Decode(input, (UInt32)bytes.Length, &spec, &info, &state, &frameHandle, &output, &outputData, &outputLength, 2, coefficientsPtr, planesPtr, previousPtr, scratch);
          }
        }
      }
    }

    // On failure _previousPlanes keeps the last successful planes, and the expansion below still
    // runs on them.
    if (result == 0) _previousPlanes = planes;
    FrameConverter.Expand420Planes(_previousPlanes, AlignedWidth, AlignedHeight, ref decodedFrame);

    decodedFrame.RequiredTypes = request.RequiredTypes | VideoRequiredTypes.PrimaryPicture;
    // RequiredTypes is set above whatever the outcome; only the status shows a failure.
    return result != 0 ? DecodeStatus.Fail : DecodeStatus.Success;
  }

  public override unsafe void Release() {
    lock(_syncRoot)
    {
      // The early return makes Release idempotent, so Configure and Dispose can call it whatever
      // the current state.
      if(!_initialized) return;
      var spec = _specHandle;
      var info = _infoHandle;
      var state = _stateHandle;
      var buffer = _bufferHandle;
      var frameHandle = _frameHandle;
      var output = _outputHandle;
      // Native code may rewrite the handles through their addresses; the new values are stored
      // back into the fields.
      NativeMpeg4Methods.Release(&spec, &info, &state, &buffer, &frameHandle, &output);
      _specHandle = spec;
      _infoHandle = info;
      _stateHandle = state;
      _bufferHandle = buffer;
      _frameHandle = frameHandle;
      _outputHandle = output;
      _initialized = false;
    }
  }

  private void Dispose(Boolean disposing)
  {
    // Runs its cleanup once; any exception from Release is logged, and the object is still marked
    // disposed.
    if (!_disposed) {
      try {
        Release();
      }
      catch (Exception exception) {
        DecoderLogs.Error(exception, "Error cleaning MPEG4 Decoder resources.Try to use an alternative decoder for this stream.");
      }
      _disposed = true;
    }
  }
}
