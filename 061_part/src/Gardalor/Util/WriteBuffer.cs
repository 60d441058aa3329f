namespace Gardalor.Util
{
    /// <summary>A pooled array of bytes to write to a stream.</summary>
    public class WriteBuffer : ReusableArray<byte>
    {
        public WriteBuffer(byte[] data, int offset, int length)
            : base(data, offset, length)
        {
        }
    }
}
