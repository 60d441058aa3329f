using Gardalor.Decoders.Decoders.Video.Common;

/// <summary>Decoder.
/// </summary>
internal abstract class VideoDecoderBase : IVideoDecoder
{
	/// <summary>Image buffer.
	/// </summary>
	public byte[] FrameBuffer;

	/// <summary>Image size.
	/// </summary>
	public Gardalor.Int32Size FrameSize;

	/// <summary>Image format.
	/// </summary>
	public Gardalor.McPixelFormats PixelFormat;

	/// <summary>Scaled image size.
	/// </summary>
	public Gardalor.Int32Size ScaleSize;

	/// <summary>Decode a frame into a buffer.
	/// </summary>
	/// <param name="frame">The frame to decode. Cannot be null.</param>
	/// <param name="target">Decoding target. Cannot be null.</param>
	/// <param name="decoded">Frame processing parameters.</param>
	/// <returns>Decoding result.</returns>
	public abstract DecodeStatus DecodeBuffered(EncodedFrame frame, DecodingTarget target, ref DecodedFrame2 decoded);

	/// <summary>Decode a frame of a stream.
	/// </summary>
	/// <param name="frame">The frame to decode. Cannot be null.</param>
	/// <param name="target">Decoding target. Cannot be null.</param>
	/// <param name="decoded">Frame processing parameters.</param>
	/// <returns>Decoding result.</returns>
	public abstract DecodeStatus DecodeStreamed(EncodedFrame frame, DecodingTarget target, ref DecodedFrame2 decoded);
}
