using Gardalor;

/// <summary>A shared byte array as a lent buffer: disposing it releases one consumer of the array.</summary>
internal class ReusableBytesWrapper : IReferencedBytes
{
    private readonly ReusableArray<byte> _array;
    private readonly byte[] _data;

    public ReusableBytesWrapper(ReusableArray<byte> array)
    {
        _array = array;
        _data = array.Array;
    }

    public byte[] Data
    {
        get { return _data; }
    }

    public int Length
    {
        get { return _data.Length; }
    }

    public byte[] Buffer
    {
        get { return _data; }
    }

    public int Offset
    {
        get { return 0; }
    }

    public void Dispose()
    {
        _array.Release();
    }
}
