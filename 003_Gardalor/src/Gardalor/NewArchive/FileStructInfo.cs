using System;

namespace Gardalor.NewArchive
{
    /// <summary>
    /// What a recording file's header says of it: the index it is listed in, its folder, where its
    /// recorded data ends (HeaderLength), the length of its last chunk, its folder set and its metric.
    /// </summary>
    public class FileStructInfo
    {
        public FileStructInfo(Guid indexGuid, Guid folderName, long headerLength, long lastChunkLength, ArchiveFolderKey description, FileMetric metric)
        {
            IndexGuid = indexGuid;
            FolderName = folderName;
            HeaderLength = headerLength;
            LastChunkLength = lastChunkLength;
            Description = description;
            Metric = metric;
        }

        public Guid IndexGuid { get; }

        public Guid FolderName { get; }

        public long HeaderLength { get; }

        public long LastChunkLength { get; }

        public ArchiveFolderKey Description { get; }

        public FileMetric Metric { get; }
    }

    /// <summary>The archive depth (days) the channel had when the file was written.</summary>
    public class FileMetric
    {
        public FileMetric(double archiveDeepness)
        {
            ArchiveDeepness = archiveDeepness;
        }

        public double ArchiveDeepness { get; }
    }
}
