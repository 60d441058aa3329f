using Gardalor.Sound;
using Gardalor.Decoders.Decoders.Video.Common;
using Gardalor.Decoders.DecodingSystem;

/// <summary>MPEG audio frame.
/// </summary>
internal class MpegAudioFrame : Gardalor.Sound.SoundFrame
{
	/// <summary>Decoding information.
	/// </summary>
	private static readonly DecodingDescriptor _decodingDescriptor;

	/// <summary>Static constructor.
	/// </summary>
	static MpegAudioFrame()
	{
		// Both lists are empty, so the descriptor selects only the Mp2 format and adds or removes
		// no frame decodings.
		FrameDecodings[] disableFrameDecodings = new FrameDecodings[] { };
		FrameDecodings[] enableFrameDecodings = new FrameDecodings[] { };

		_decodingDescriptor = new DecodingDescriptor(DecodingFormatsRegistry.Mp2, disableFrameDecodings, enableFrameDecodings);
	}

	/// <summary>Create a frame from binary data.
	/// </summary>
	/// <param name="data">Binary data.</param>
	public MpegAudioFrame(Gardalor.IReferencedBytes data) : base(data)
	{
		InitializeDecoding(_decodingDescriptor, new DecodeCallback(DecodeCore));
	}

	public override Gardalor.FrameEncodingFormats EncodingFormat
	{
		get
		{
			// The reported format is MPEG3 even though the descriptor is registered as Mp2.
			return Gardalor.FrameEncodingFormats.MPEG3;
		}
	}

	/// <summary>Execute decoding.
	/// </summary>
	/// <param name="decoder">Decoder.</param>
	/// <returns>Decoding result.</returns>
	private DecodeStatus DecodeCore(AudioDecoderBase decoder)
	{
		// The cast assumes the decoder passed in by InitializeDecoding is an MPEGAudioDecoder. Any
		// other type throws InvalidCastException. Decode writes the decoded data, sample rate, bit
		// depth and channel count straight into the inherited fields.
		if (!((Gardalor.Sound.MPEGAudioDecoder)decoder).Decode(EncodedData, out DecodedData, out samplesRate, out bitsPerSample, out channels))
		{
			return DecodeStatus.Fail;
		}

		return DecodeStatus.Success;
	}
}
