using System;
using Gardalor;
using Gardalor.Decoders.Decoders.Video.Common;
using Gardalor.PlatformInvoke.FFmpeg;

/// <summary>Video decoder built on FFmpeg.
/// </summary>
internal class FfmpegVideoDecoder : VideoDecoderBase, IDisposable
{
	/// <summary>Underlying FFmpeg decoder.
	/// </summary>
	private readonly FFmpegDecoder _decoder;

	/// <summary>Constructor.
	/// </summary>
	/// <param name="pixelFormat">Image pixel format.</param>
	/// <param name="scaleQuality">Image convert quality.</param>
	/// <param name="size">Image size.</param>
	public FfmpegVideoDecoder(McPixelFormats pixelFormat, IppScaleQuality scaleQuality, Int32Size size)
	{
		// The codec is always MPEG-4 whatever frames arrive. Only the pixel format, scale quality
		// and size can be configured.
		_decoder = new FFmpegDecoder(FFmpegCodecId.AV_CODEC_ID_MPEG4, pixelFormat, scaleQuality, size);
	}

	/// <summary>Decoded image buffer.
	/// </summary>
	public override byte[] Output
	{
		get
		{
			// This is FFmpeg's own output buffer, so it can change on the next decode.
			return _decoder.Output;
		}
	}

	/// <summary>true if a decoded frame is ready, otherwise false.
	/// </summary>
	public override bool IsFrameReady
	{
		get
		{
			return _decoder.HasFrame;
		}
	}

	/// <summary>Get the buffer size required for the frame.
	/// </summary>
	/// <param name="data">Frame binary data.</param>
	/// <returns>Required size.</returns>
	public override int GetRequiredSize(byte[] data)
	{
		return _decoder.GetRequiredSize(data);
	}

	/// <summary>Decode a frame.
	/// </summary>
	/// <param name="frame">The frame to decode. Cannot be null.</param>
	/// <param name="target">Decoding target.</param>
	/// <param name="decoded">Frame processing parameters.</param>
	/// <returns>Decoding result.</returns>
	public override DecodeStatus Decode(EncodedFrame frame, DecodingTarget target, ref DecodedFrame2 decoded)
	{
		// Decode, DecodeCopy, DecodeBuffered and DecodeStreamed all call the same DecodeFrame, so
		// the mode makes no difference for this decoder.
		return _decoder.DecodeFrame(frame, target, ref decoded);
	}

	/// <summary>Decode a frame.
	/// </summary>
	/// <param name="frame">The frame to decode. Cannot be null.</param>
	/// <param name="target">Decoding target.</param>
	/// <param name="decoded">Frame processing parameters.</param>
	/// <returns>Decoding result.</returns>
	public override DecodeStatus DecodeCopy(EncodedFrame frame, DecodingTarget target, ref DecodedFrame2 decoded)
	{
		return _decoder.DecodeFrame(frame, target, ref decoded);
	}

	/// <summary>Not supported by this decoder.
	/// </summary>
	/// <param name="frame">The frame to decode.</param>
	/// <param name="target">Decoding target.</param>
	/// <param name="decoded">Frame processing parameters.</param>
	/// <returns>Never returns.</returns>
	/// <exception cref="System.InvalidOperationException">Always.</exception>
	public override DecodeStatus DecodeUnsupported(EncodedFrame frame, DecodingTarget target, ref DecodedFrame2 decoded)
	{
		throw new InvalidOperationException("Decode_B");
	}

	/// <summary>Decode a frame.
	/// </summary>
	/// <param name="frame">The frame to decode. Cannot be null.</param>
	/// <param name="target">Decoding target.</param>
	/// <param name="decoded">Frame processing parameters.</param>
	/// <returns>Decoding result.</returns>
	public override DecodeStatus DecodeBuffered(EncodedFrame frame, DecodingTarget target, ref DecodedFrame2 decoded)
	{
		return _decoder.DecodeFrame(frame, target, ref decoded);
	}

	/// <summary>Decode a frame.
	/// </summary>
	/// <param name="frame">The frame to decode. Cannot be null.</param>
	/// <param name="target">Decoding target.</param>
	/// <param name="decoded">Frame processing parameters.</param>
	/// <returns>Decoding result.</returns>
	public override DecodeStatus DecodeStreamed(EncodedFrame frame, DecodingTarget target, ref DecodedFrame2 decoded)
	{
		return _decoder.DecodeFrame(frame, target, ref decoded);
	}

	/// <summary>Convert frame to RGB24.
	/// </summary>
	/// <param name="buffer">frame buffer.</param>
	/// <param name="bufferSize">frameSize.</param>
	/// <param name="size">frame size. Can be a cropped frame.</param>
	/// <returns>true on success
	/// </returns>
	public override bool TryConvertFrame(ref byte[] buffer, ref int bufferSize, Gardalor.Int32Size size)
	{
		// The output is always RGB24, whatever PixelFormat the decoder was created with. The
		// buffer and its size are passed by ref so the converter can replace or resize the buffer.
		return _decoder.ConvertFrame(ref buffer, ref bufferSize, size, McPixelFormats.RGB24);
	}

	public override void Flush()
	{
		// Flush is passed straight to FFmpeg, which drops its internal decoding state.
		_decoder.Flush();
	}

	public void Dispose()
	{
		// This frees the native FFmpeg decoder. The inherited Flush and the decode methods use
		// _decoder, so they must not be called after this.
		_decoder.Dispose();
	}
}
