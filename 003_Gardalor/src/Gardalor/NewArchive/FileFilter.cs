using System;

namespace Gardalor.NewArchive
{
    /// <summary>The recordings of a drive as the archive's index repair sees them: when each was written, to read, rewrite and remove.</summary>
    internal abstract class FileFilter
    {
        public abstract DateTime GetFileWriteTime(ArchiveItem item);

        public abstract ArchiveReader2 OpenReader(ArchiveItem item);

        public abstract IArchiveStream OpenStream(ArchiveItem item, long size, bool append);

        /// <summary>Removes the recording; true when it is gone (deleted tells whether it was there).</summary>
        public abstract bool TryDeleteRecording(ArchiveItem item, out bool deleted);
    }
}
