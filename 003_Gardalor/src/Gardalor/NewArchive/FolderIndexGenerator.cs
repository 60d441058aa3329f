using System.Linq;

namespace Gardalor.NewArchive
{
    /// <summary>
    /// Keeps the folder indexes (".fidx") of a drive's recording folders: a folder can be read when
    /// its index reads; writing a folder's index lists the files the folder holds now.
    /// </summary>
    internal class FolderIndexGenerator : IFileAccessChecker
    {
        private readonly ArchiveFileStorage _storage;

        public FolderIndexGenerator(ArchiveFileStorage storage)
        {
            _storage = storage;
        }

        public bool CanRead(ArchiveFolderIndexKey key)
        {
            ArchiveChannel channel = key.FolderKey.Channel;
            return _storage.GetFileIdList(channel.ChannelDataSetFolderId, channel.DataSetType, new MediaTypeVersion(channel.MediaType, key.FolderKey.Version), key.ArchiveFolderId).Any();
        }

        /// <summary>Writes the folder's index anew from the files in the folder; false in read-only mode or on failure.</summary>
        public bool TryRewriteFolderIndex(ArchiveFolderIndexKey key)
        {
            if (_storage.IsReadonly || !_storage.TryDeleteFolderIndex(key))
            {
                return false;
            }
            ArchiveChannel channel = key.FolderKey.Channel;
            byte[] data = IndexSerializer.Serialize(_storage.GetFileIdList(channel.ChannelDataSetFolderId, channel.DataSetType,
                new MediaTypeVersion(channel.MediaType, key.FolderKey.Version), key.ArchiveFolderId).ToList());
            using (IArchiveStream stream = _storage.GetStreamToWrite(key, data.Length))
            {
                stream.Write(data, 0, data.Length);
            }
            return true;
        }
    }
}
