using System;

namespace Gardalor.NewArchive
{
    /// <summary>A channel's data set in the archive: the channel's folder id, which archive and which media.</summary>
    public class ArchiveChannel
    {
        public ArchiveChannel(ArchiveTypes dataSetType, MediaTypes mediaType, Guid channelDataSetFolderId)
        {
            DataSetType = dataSetType;
            MediaType = mediaType;
            ChannelDataSetFolderId = channelDataSetFolderId;
        }

        public Guid ChannelDataSetFolderId { get; }

        public ArchiveTypes DataSetType { get; }

        public MediaTypes MediaType { get; }
    }
}
