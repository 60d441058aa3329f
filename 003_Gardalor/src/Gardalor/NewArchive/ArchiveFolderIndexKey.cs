using System;

namespace Gardalor.NewArchive
{
    /// <summary>The index of one recording folder (the ids of its files), kept beside the folder.</summary>
    public class ArchiveFolderIndexKey
    {
        public ArchiveFolderIndexKey(ArchiveFolderKey folderKey, Guid archiveFolderId)
        {
            FolderKey = folderKey;
            ArchiveFolderId = archiveFolderId;
        }

        public ArchiveFolderKey FolderKey { get; }

        public Guid ArchiveFolderId { get; }
    }
}
