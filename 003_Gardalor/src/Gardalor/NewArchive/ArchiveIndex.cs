using System;

namespace Gardalor.NewArchive
{
    /// <summary>An index file of the archive: its key; what it lists stands in the kinds of index.</summary>
    public class ArchiveIndex
    {
        public ArchiveIndex(ArchiveIndexKey key)
        {
            Key = key;
            Info = new IndexInfo(key.Id);
        }

        public ArchiveIndexKey Key { get; }

        public IndexInfo Info { get; }
    }

    public class IndexInfo
    {
        public IndexInfo(Guid indexGuid)
        {
            IndexGuid = indexGuid;
        }

        public Guid IndexGuid { get; }
    }

    /// <summary>An index over recording files held open by their header handles.</summary>
    public class IndexStruct : ArchiveIndex
    {
        public IndexStruct(ArchiveIndexKey key, IntPtr[] filesGuids) : base(key)
        {
            FilesGuids = filesGuids;
        }

        /// <summary>The handles of the files' headers.</summary>
        public IntPtr[] FilesGuids { get; }
    }
}
