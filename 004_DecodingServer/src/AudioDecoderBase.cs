/// <summary>A sound decoder: whether it can decode here, and the flush of its state.</summary>
public abstract class AudioDecoderBase
{
    public abstract bool IsSupported { get; }

    public abstract void Flush();
}
