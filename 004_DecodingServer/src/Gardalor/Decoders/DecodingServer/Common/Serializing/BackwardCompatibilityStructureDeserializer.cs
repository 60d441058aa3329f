/*
 * Reads one structure whose first 4 bytes give its size as written, so senders and readers with
 * different versions of the layout still interoperate. A record at least as large as the local
 * structure is read directly, and any extra trailing fields are skipped. A smaller record is
 * copied into a buffer whose tail is zeroed, so fields it lacks read as zero. In both cases the
 * pointer and remaining count move past the whole record, and StructureSize is set to the local
 * size.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Gardalor.Decoders.DecodingServer.Common.Serializing
{
    internal class BackwardCompatibilityStructureDeserializer<T> where T : struct, ISizedStructure
    {
        private int StructureRealSize { get; } = Marshal.SizeOf<T>();

        /// <summary>
        /// Allocated on first use for a short record and reused after that, so one instance is not
        /// meant for overlapping calls.
        /// </summary>
        private byte[] _internalBuffer;

        public unsafe T Deserialize(ref IntPtr ptr, ref int dataSize)
        {
            if (dataSize < 4)
            {
                throw new InvalidDataException("Insufficient data");
            }

            int readStructSize = Marshal.ReadInt32(ptr);
            if (readStructSize <= 0 || dataSize < readStructSize)
            {
                throw new InvalidDataException("The wrong structure is recorded, the title is damaged");
            }

            T result;
            // Example: a 48-byte record with a 40-byte local structure reads the first 40 bytes
            // but advances by 48.
            if (readStructSize >= StructureRealSize)
            {
                result = Marshal.PtrToStructure<T>(ptr);
                ptr += readStructSize;
                dataSize -= readStructSize;

                result.StructureSize = StructureRealSize;
                return result;
            }

            if (_internalBuffer == null)
            {
                _internalBuffer = new byte[StructureRealSize];
            }

            // Only readStructSize bytes exist in the source, so copying StructureRealSize bytes
            // would read into the next record.
            Marshal.Copy(ptr, _internalBuffer, 0, readStructSize);
            Array.Clear(_internalBuffer, readStructSize, StructureRealSize - readStructSize);//зануление хвоста для обратной совместимости

            ptr += readStructSize;
            dataSize -= readStructSize;

            fixed (byte* fixIBuf = _internalBuffer)
            {
                result = Marshal.PtrToStructure<T>((IntPtr)fixIBuf);
            }
            result.StructureSize = StructureRealSize;

            return result;
        }
    }
}
