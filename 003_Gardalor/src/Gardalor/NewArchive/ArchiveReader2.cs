using System;
using System.IO;

namespace Gardalor.NewArchive
{
    /// <summary>A recording, index or folder index opened for reading (others may write it meanwhile).</summary>
    public class ArchiveReader2 : IDisposable
    {
        private readonly FileStream _stream;

        public ArchiveReader2(string path, int bufferSize)
        {
            _stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete, bufferSize);
        }

        public long Length => _stream.Length;

        public long Position
        {
            get { return _stream.Position; }
            set { _stream.Position = value; }
        }

        /// <summary>The next count bytes; fewer at the end of the file.</summary>
        public byte[] ReadBytes(int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = _stream.Read(buffer, read, count - read);
                if (n <= 0)
                {
                    Array.Resize(ref buffer, read);
                    break;
                }
                read += n;
            }
            return buffer;
        }

        public void Dispose()
        {
            _stream.Dispose();
        }
    }
}
