using System.IO;

namespace Gardalor.NewArchive
{
    /// <summary>A recording or index of a drive opened for writing.</summary>
    internal class HddArchiveStream : IArchiveStream
    {
        private readonly FileStream _stream;

        public HddArchiveStream(FileStream stream)
        {
            _stream = stream;
        }

        public long Position
        {
            get { return _stream.Position; }
            set { _stream.Position = value; }
        }

        public long Length => _stream.Length;

        public void Write(byte[] buffer, int offset, int count) => _stream.Write(buffer, offset, count);

        /// <summary>Moves to the position; the file ends there, what followed is dropped.</summary>
        public void Seek(long position)
        {
            _stream.SetLength(position);
            _stream.Position = position;
        }

        public void Dispose() => _stream.Dispose();
    }
}
