/// <summary>Audio decoder that decodes nothing.
/// </summary>
public class NullAudioDecoder : AudioDecoderBase
{
	/// <summary>Constructor.
	/// </summary>
	public NullAudioDecoder() {}

	/// <summary>Always false.
	/// </summary>
	public override bool IsSupported
	{
		get
		{
			// Because IsSupported is false, callers can tell this decoder will never produce
			// audio.
			return false;
		}
	}

	/// <summary>Nothing to release.
	/// </summary>
	public override void Flush() {}
}
