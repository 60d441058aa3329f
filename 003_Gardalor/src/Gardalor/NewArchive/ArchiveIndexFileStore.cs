using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Gardalor.NewArchive
{
    /// <summary>
    /// Keeps the archive's indexes as files of the drive's index folder (StoragePathBuilder layout).
    /// An index file holds the format id (16 bytes), the number of files (int32), then for each file
    /// its header (NativeFileHeader, HeaderSize bytes), its folder and own id (16 bytes each), the
    /// number of its frame links (int32) and each link: time (UTC ticks), offset (int64), length and
    /// frame type (int32 each).
    /// </summary>
    internal class ArchiveIndexFileStore : global::IArchiveIndexStore
    {
        public static readonly Guid IndexFormatId = new Guid("9b7e2c41-5d3a-4e8f-b06c-1a2f3e4d5c6b");

        private readonly ArchiveFileStorage _storage;
        private readonly Dictionary<Guid, ArchiveIndexKey> _fileIndexes = new Dictionary<Guid, ArchiveIndexKey>();
        private readonly HashSet<Guid> _files = new HashSet<Guid>();

        public ArchiveIndexFileStore(ArchiveFileStorage storage)
        {
            _storage = storage;
        }

        public void AddFile(ArchiveFile file)
        {
            lock (_files)
            {
                _files.Add(file.Item.Id);
            }
        }

        public void RemoveFile(ArchiveFile file)
        {
            lock (_files)
            {
                _files.Remove(file.Item.Id);
                _fileIndexes.Remove(file.Item.Id);
            }
        }

        /// <summary>Writes are done when the call returns: nothing to wait for.</summary>
        public bool TerminateAndWait(int waitMs) => true;

        /// <summary>Writes the index of the files held by the index's handles, with their links.</summary>
        public bool TrySaveArchiveIndex(ArchiveIndex index, FileLinks[] fileLinkses)
        {
            var indexStruct = index as IndexStruct;
            if (indexStruct == null || indexStruct.FilesGuids.Length != fileLinkses.Length)
            {
                return false;
            }
            try
            {
                byte[] data;
                using (var stream = new MemoryStream())
                using (var writer = new BinaryWriter(stream))
                {
                    writer.Write(IndexFormatId.ToByteArray());
                    writer.Write(fileLinkses.Length);
                    for (int i = 0; i < fileLinkses.Length; i++)
                    {
                        NativeFileHeader header = NativeFileHeader.FromHandle(indexStruct.FilesGuids[i]);
                        writer.Write(header.ToByteArray());
                        writer.Write(header.Item.ArchiveFolderId.ToByteArray());
                        writer.Write(header.Item.Id.ToByteArray());
                        writer.Write(fileLinkses[i].Links.Count);
                        foreach (FrameLinkEntry link in fileLinkses[i].Links)
                        {
                            writer.Write(link.Time.ToUniversalTime().Ticks);
                            writer.Write(link.Offset);
                            writer.Write(link.Length);
                            writer.Write((int)link.FrameType);
                        }
                    }
                    writer.Flush();
                    data = stream.ToArray();
                }
                using (IArchiveStream stream = _storage.GetStreamToWrite(index.Key, data.Length))
                {
                    stream.Write(data, 0, data.Length);
                }
                lock (_files)
                {
                    foreach (IntPtr handle in indexStruct.FilesGuids)
                    {
                        _fileIndexes[NativeFileHeader.FromHandle(handle).Item.Id] = index.Key;
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                ApplicationLog.Log.LogInfoException(exception, "Could not save the archive index " + index.Info.IndexGuid);
                return false;
            }
        }

        public bool TryGetIndexKey(ArchiveItem item, out ArchiveIndexKey key)
        {
            lock (_files)
            {
                return _fileIndexes.TryGetValue(item.Id, out key);
            }
        }

        public void ClearCache()
        {
            lock (_files)
            {
                _fileIndexes.Clear();
            }
        }

        /// <summary>Saves the files' links in the index, the files opened from their headers in the storage.</summary>
        public void SaveFileLinks(List<ValueWithTime<ArchiveFile>> files, List<FileLinks> fileLinkses, ArchiveIndex index)
        {
            var handles = new List<IntPtr>();
            try
            {
                foreach (ValueWithTime<ArchiveFile> file in files)
                {
                    using (ArchiveReader2 reader = _storage.OpenReader(file.Value.Item))
                    {
                        handles.Add(NativeFileHeader.TryRead(file.Value.Item, reader.ReadBytes(NativeFileHeader.HeaderSize)));
                    }
                }
                TrySaveArchiveIndex(new IndexStruct(index.Key, handles.ToArray()), fileLinkses.ToArray());
            }
            finally
            {
                handles.ForEach(NativeFileHeader.Close);
            }
        }

        /// <summary>The files an index lists, with their headers' information and links.</summary>
        public static List<ValueWithTime<FileLinks>> ReadIndex(ArchiveReader2 reader, out List<Tuple<Guid, Guid, FileStructInfo>> files)
        {
            files = new List<Tuple<Guid, Guid, FileStructInfo>>();
            var links = new List<ValueWithTime<FileLinks>>();
            if (new Guid(reader.ReadBytes(16)) != IndexFormatId)
            {
                throw new ArchiveInternalException("Not an archive index");
            }
            int count = BitConverter.ToInt32(reader.ReadBytes(4), 0);
            for (int i = 0; i < count; i++)
            {
                byte[] headerBytes = reader.ReadBytes(NativeFileHeader.HeaderSize);
                var folder = new Guid(reader.ReadBytes(16));
                var id = new Guid(reader.ReadBytes(16));
                IntPtr handle = NativeFileHeader.TryRead(null, headerBytes);
                files.Add(Tuple.Create(folder, id, NativeFileHeader.FromHandle(handle).Info));
                NativeFileHeader.Close(handle);
                var fileLinks = new FileLinks();
                int linkCount = BitConverter.ToInt32(reader.ReadBytes(4), 0);
                for (int j = 0; j < linkCount; j++)
                {
                    byte[] link = reader.ReadBytes(FileLinks.LinkSize);
                    fileLinks.Links.Add(new FrameLinkEntry(new DateTime(BitConverter.ToInt64(link, 0), DateTimeKind.Utc),
                        (Gardalor.Archiving.FrameTypes)BitConverter.ToInt32(link, 20), BitConverter.ToInt64(link, 8), BitConverter.ToInt32(link, 16)));
                }
                links.Add(new ValueWithTime<FileLinks>(fileLinks, fileLinks.Links.Select(link => link.Time).DefaultIfEmpty(DateTime.MinValue).First()));
            }
            return links;
        }
    }
}
