using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Gardalor.NewArchive
{
    /// <summary>
    /// The header of a recording file of the third archive format, held through a handle while the
    /// file is worked on. In the file (little-endian): the format id (16 bytes), the file number
    /// (int32), the index id and folder id (16 bytes each), where the recorded data ends and the last
    /// chunk's length (int64 each), the folder set (archive type, media type as int32, channel id, media
    /// version as int32) and the archive depth (double); the data starts at HeaderSize: chunks of a
    /// length (int32) and a frame as FrameMessageCodec writes it.
    /// </summary>
    public class NativeFileHeader : FileHeader
    {
        public const int HeaderSize = 128;

        public static readonly Guid FormatId = new Guid("3c1f6a2b-9d4e-4f70-8a15-2e6b7c9d0f13");

        public ArchiveItem Item { get; private set; }

        public int FileNumber { get; private set; }

        /// <summary>The handle the header is held by.</summary>
        public IntPtr Pointer { get; private set; }

        /// <summary>The bytes of recorded data.</summary>
        public long DataLength => Math.Max(0, Info.HeaderLength - HeaderSize);

        public static NativeFileHeader FromHandle(IntPtr handle) => (NativeFileHeader)GCHandle.FromIntPtr(handle).Target;

        public static IntPtr Open(ArchiveItem item, int fileNumber, FileStructInfo info)
        {
            var header = new NativeFileHeader { Item = item, FileNumber = fileNumber, Info = info };
            header.Pointer = GCHandle.ToIntPtr(GCHandle.Alloc(header));
            return header.Pointer;
        }

        public static void Close(IntPtr handle)
        {
            if (handle != IntPtr.Zero)
            {
                GCHandle.FromIntPtr(handle).Free();
            }
        }

        /// <summary>Gives the header held by the handle new information.</summary>
        public static void SetIndexBuffer(IntPtr handle, IntPtr pointer, int fileNumber, FileStructInfo info)
        {
            NativeFileHeader header = FromHandle(handle);
            header.Pointer = pointer;
            header.FileNumber = fileNumber;
            header.Info = info;
        }

        public byte[] ToByteArray()
        {
            using (var stream = new MemoryStream(new byte[HeaderSize]))
            using (var writer = new BinaryWriter(stream))
            {
                writer.Write(FormatId.ToByteArray());
                writer.Write(FileNumber);
                writer.Write(Info.IndexGuid.ToByteArray());
                writer.Write(Info.FolderName.ToByteArray());
                writer.Write(Info.HeaderLength);
                writer.Write(Info.LastChunkLength);
                writer.Write((int)Info.Description.Channel.DataSetType);
                writer.Write((int)Info.Description.Channel.MediaType);
                writer.Write(Info.Description.Channel.ChannelDataSetFolderId.ToByteArray());
                writer.Write(Info.Description.Version);
                writer.Write(Info.Metric.ArchiveDeepness);
                return stream.ToArray();
            }
        }

        /// <summary>Reads a header; null when the bytes hold none of this format.</summary>
        public static IntPtr TryRead(ArchiveItem item, byte[] bytes)
        {
            if (bytes.Length < HeaderSize)
            {
                return IntPtr.Zero;
            }
            using (var reader = new BinaryReader(new MemoryStream(bytes)))
            {
                if (new Guid(reader.ReadBytes(16)) != FormatId)
                {
                    return IntPtr.Zero;
                }
                int fileNumber = reader.ReadInt32();
                var indexGuid = new Guid(reader.ReadBytes(16));
                var folder = new Guid(reader.ReadBytes(16));
                long headerLength = reader.ReadInt64();
                long lastChunk = reader.ReadInt64();
                var archiveType = (ArchiveTypes)reader.ReadInt32();
                var mediaType = (MediaTypes)reader.ReadInt32();
                var channel = new Guid(reader.ReadBytes(16));
                int version = reader.ReadInt32();
                double deepness = reader.ReadDouble();
                return Open(item, fileNumber, new FileStructInfo(indexGuid, folder, headerLength, lastChunk,
                    new ArchiveFolderKey(archiveType, mediaType, channel, version), new FileMetric(deepness)));
            }
        }
    }
}
