using System;

namespace Gardalor.Archiving
{
    /// <summary>Where a record was written: the archive file and the position of the record in it.</summary>
    public class ArchivePos
    {
        public ArchivePos(Guid fileId, long position)
        {
            FileId = fileId;
            Position = position;
        }

        public Guid FileId { get; }

        public long Position { get; }
    }
}
