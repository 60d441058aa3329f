namespace Gardalor.Util
{
    /// <summary>Writes data to a stream; false when the data could not be written. BytesWritten counts what was handed to the stream.</summary>
    public abstract class StreamWriterBase
    {
        private long _bytesWritten;

        public long BytesWritten => System.Threading.Interlocked.Read(ref _bytesWritten);

        public abstract bool Write(ReusableArray<byte> data);

        public abstract bool Write(byte[] buffer, int offset, int count, bool copyBuffer = false);

        public abstract void Flush();

        protected void RecordUsage(int count)
        {
            System.Threading.Interlocked.Add(ref _bytesWritten, count);
        }
    }
}
