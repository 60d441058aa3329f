using Gardalor;

/// <summary>A frame decoder of one format: whether it can decode here, its picture in bytes, its reset.</summary>
public abstract class VideoDecoder
{
    public abstract bool IsSupported { get; }

    /// <summary>The last picture as BGR bytes of the size; false when there is none.</summary>
    public virtual bool ConvertToBytes(ref byte[] buffer, ref int length, Int32Size size)
    {
        return false;
    }

    /// <summary>Forgets the decoding state.</summary>
    public abstract void Reset();
}
