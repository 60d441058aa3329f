using System;

namespace ArchivePlayer
{
    /// <summary>A channel's archive of the new format: the channel and which archive it is.</summary>
    public class NewArchiveChannel
    {
        public NewArchiveChannel(Guid srcId, Gardalor.NewArchive.ArchiveTypes archiveType)
        {
            SrcId = srcId;
            ArchiveType = archiveType;
        }

        public Guid SrcId { get; }

        public Gardalor.NewArchive.ArchiveTypes ArchiveType { get; }
    }
}
