using System;
using System.Collections.Generic;
using System.IO;

namespace Gardalor.NewArchive
{
    /// <summary>
    /// The form of a folder index (".fidx"): the number of files (int32) and each file's id (16 bytes).
    /// </summary>
    internal static class IndexSerializer
    {
        public static byte[] Serialize(IList<Guid> fileIds)
        {
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                writer.Write(fileIds.Count);
                foreach (Guid id in fileIds)
                {
                    writer.Write(id.ToByteArray());
                }
                writer.Flush();
                return stream.ToArray();
            }
        }

        /// <summary>Reads the folder index at offset; throws when it is cut short.</summary>
        public static void Deserialize(byte[] data, int offset, out IndexReadResult result)
        {
            using (var reader = new BinaryReader(new MemoryStream(data, offset, data.Length - offset)))
            {
                int count = reader.ReadInt32();
                if (count < 0 || count * 16L > data.Length - offset - 4)
                {
                    throw new InvalidDataException("The folder index is damaged");
                }
                var ids = new List<Guid>(count);
                for (int i = 0; i < count; i++)
                {
                    ids.Add(new Guid(reader.ReadBytes(16)));
                }
                result = new IndexReadResult(ids);
            }
        }
    }

    /// <summary>What a folder index holds: the ids of the folder's files.</summary>
    internal class IndexReadResult
    {
        public IndexReadResult(List<Guid> fileIds)
        {
            FileIds = fileIds;
        }

        public List<Guid> FileIds { get; }
    }
}
