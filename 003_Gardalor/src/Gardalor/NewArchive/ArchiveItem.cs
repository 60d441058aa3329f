using System;

namespace Gardalor.NewArchive
{
    /// <summary>A recording file of the archive: its folder set, its folder and its own id.</summary>
    public class ArchiveItem
    {
        public ArchiveItem(ArchiveFolderKey description, Guid archiveFolderId, Guid id)
        {
            Description = description;
            ArchiveFolderId = archiveFolderId;
            Id = id;
        }

        public ArchiveFolderKey Description { get; }

        public Guid ArchiveFolderId { get; }

        public Guid Id { get; }

        /// <summary>The folder of the drive the file is kept in (its folder id).</summary>
        public Guid StorageDriveIndex => ArchiveFolderId;
    }
}
