using System;

namespace Gardalor.NewArchive
{
    /// <summary>An index file of the archive: its id and the folder of the index folder it is in (none: Guid.Empty).</summary>
    public class ArchiveIndexKey
    {
        public ArchiveIndexKey(Guid id, Guid archiveFolderId)
        {
            Id = id;
            ArchiveFolderId = archiveFolderId;
        }

        public Guid Id { get; }

        public Guid ArchiveFolderId { get; }
    }
}
