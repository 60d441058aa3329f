using System;

namespace Gardalor
{
    /// <summary>
    /// A lent buffer: the first Length bytes of Data are the caller's; disposing hands Data back once.
    /// </summary>
    public class ReferencedBytes : IReferencedBytes
    {
        private Action<byte[]> _release;

        public ReferencedBytes(byte[] data, int length, Action<byte[]> release)
        {
            Data = data;
            Length = length;
            _release = release;
        }

        public byte[] Data { get; }

        public int Length { get; }

        public byte[] Buffer => Data;

        public int Offset => 0;

        public void Dispose()
        {
            _release?.Invoke(Data);
            _release = null;
        }
    }
}
