// Stands in for zlib.net's ZInputStream (namespace zlib): reads a zlib stream (RFC 1950) and hands
// out the inflated bytes. Only the members the program calls are here.
using System.IO;
using System.IO.Compression;

namespace zlib
{
    public class ZInputStream : BinaryReader
    {
        private readonly Stream _inflater;

        public ZInputStream(Stream input)
            : base(input)
        {
            // Two header bytes (method and flags) come before the deflate data.
            input.ReadByte();
            input.ReadByte();
            _inflater = new DeflateStream(input, CompressionMode.Decompress, true);
        }

        /// <summary>
        /// Reads up to len inflated bytes into b at off; -1 at the end of the stream.
        /// </summary>
        public int read(byte[] b, int off, int len)
        {
            int count = _inflater.Read(b, off, len);
            return count == 0 ? -1 : count;
        }
    }
}
