/*
 * Picks a sound encoder by testing the runtime type of the output codec against each known codec
 * class in turn, and passes that codec's settings to the matching encoder's constructor. The first
 * match wins, and an unrecognized codec, including null, raises GardalorException.
 */
using Gardalor;
using Gardalor.IpDevices.OutputSoundCodecs;
using Gardalor.Sound;

/// <summary>Sound encoder factory.
/// </summary>
public class SoundEncoderFactory : ISoundEncoderFabric
{
	/// <summary>Create a sound encoder.
	/// </summary>
	/// <param name="codec">Audio codec.</param>
	/// <returns>Audio encoder.</returns>
	/// <exception cref="GardalorException">Unable to create sound encoder.</exception>
	public SoundEncoder CreateFrom(OutputSoundCodec codec)
	{
		// The as cast yields null for any other codec type, so each block runs only for its own
		// class.
		G711UOutputSoundCodec g711USoundCodec = codec as G711UOutputSoundCodec;
		if (g711USoundCodec != null)
		{
			return new G711UEncoder(g711USoundCodec.SamplesRate, g711USoundCodec.DesiredCompressedPortionSize);
		}

		G711AOutputSoundCodec g711ASoundCodec = codec as G711AOutputSoundCodec;
		if (g711ASoundCodec != null)
		{
			return new G711AEncoder(g711ASoundCodec.SamplesRate, g711ASoundCodec.DesiredCompressedPortionSize);
		}

		G726OutputSoundCodec g726SoundCodec = codec as G726OutputSoundCodec;
		if (g726SoundCodec != null)
		{
			// G726 is the only encoder here that takes both a bitrate and a bit order.
			return new G726Encoder(g726SoundCodec.Bitrate, g726SoundCodec.BitOrder, g726SoundCodec.SamplesRate, g726SoundCodec.DesiredCompressedPortionSize);
		}

		PCMOutputSoundCodec pcmSoundCodec = codec as PCMOutputSoundCodec;
		if (pcmSoundCodec != null)
		{
			return new PCMEncoder(pcmSoundCodec.SamplesRate, pcmSoundCodec.BitsPerSample, pcmSoundCodec.Channels, pcmSoundCodec.DesiredCompressedPortionSize);
		}

		AACOutputSoundCodec aacSoundCodec = codec as AACOutputSoundCodec;
		if (aacSoundCodec != null)
		{
			return new AACEncoder(aacSoundCodec.Bitrate, aacSoundCodec.SamplesRate, aacSoundCodec.Channels, aacSoundCodec.DesiredCompressedPortionSize);
		}

		IMAOutputSoundCodec imaSoundCodec = codec as IMAOutputSoundCodec;
		if (imaSoundCodec != null)
		{
			// The IMA encoder gets no sample rate, only the bit order and the portion size.
			return new IMAEncoder(imaSoundCodec.BitOrder, imaSoundCodec.DesiredCompressedPortionSize);
		}

		throw new GardalorException("Unknown codec for transmitting sound");
	}
}
