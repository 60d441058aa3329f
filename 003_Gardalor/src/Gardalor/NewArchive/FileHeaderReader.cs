using System;
using System.IO;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.NewArchive
{
    /// <summary>Reads a recording file's header and its chunks, making the file's links anew.</summary>
    internal static class FileHeaderReader
    {
        /// <summary>
        /// False when the file has no header of this format. Otherwise the header's handle, the links of
        /// every whole chunk and where the last whole chunk ends (a cut chunk at the end is left out).
        /// </summary>
        public static bool TryReadFileHeaderAndGenerateNewIndex(ArchiveItem item, ArchiveReader2 stream, out IntPtr handle, out GeneratedIndex index, out long headerLength)
        {
            index = null;
            headerLength = 0;
            stream.Position = 0;
            handle = NativeFileHeader.TryRead(item, stream.ReadBytes(NativeFileHeader.HeaderSize));
            if (handle == IntPtr.Zero)
            {
                return false;
            }
            index = new GeneratedIndex();
            long position = NativeFileHeader.HeaderSize;
            while (position + 4 <= stream.Length)
            {
                stream.Position = position;
                int length = BitConverter.ToInt32(stream.ReadBytes(4), 0);
                if (length <= 0 || position + 4 + length > stream.Length)
                {
                    break;
                }
                RawFrameWrapper frame;
                try
                {
                    frame = FrameMessageCodec.Deserialize(stream.ReadBytes(length)).Item2;
                }
                catch (Exception)
                {
                    break;
                }
                index.Links.Add(new FrameLinkEntry(frame.TimeStamp, frame.FrameType, position, length));
                position += 4 + length;
            }
            headerLength = position;
            return true;
        }
    }
}
