using System;

namespace Gardalor.NewArchive
{
    /// <summary>The folder set of a channel's recordings: the channel's data set and the media format version.</summary>
    public class ArchiveFolderKey
    {
        public ArchiveFolderKey(ArchiveTypes archiveType, MediaTypes mediaType, Guid channelId, int version)
        {
            Channel = new ArchiveChannel(archiveType, mediaType, channelId);
            Version = version;
        }

        public ArchiveChannel Channel { get; }

        public int Version { get; }
    }
}
