/*
 * Declares lookup and bookkeeping over archived files. It registers, sizes and unregisters files,
 * finds them by source or time, and steps between neighbouring files. It also lists segments,
 * fragments and time intervals. Start times come back through Try methods that return a success
 * flag and pass the time out.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Gardalor.NewArchive
{
    internal interface IArchiveFileTable
    {
        ArchiveFile FindFile(SourceKey source);

        /// <summary>
        /// Takes a size and the repositories to search, and returns a list of files rather than a
        /// single one.
        /// </summary>
        System.Collections.Generic.List<ArchiveFile> FindFilesBefore(long size, System.Collections.Generic.List<IArchiveRepository> repositories);

        void RegisterFile(ArchiveFile file);

        void UnregisterFile(ArchiveFile file);

        void SetFileSize(ArchiveFile file, long size);

        ArchiveFile FindFileByTime(SourceKey source, DateTime time, Gardalor.NewArchive.SearchTypes searchType);

        ArchiveFile GetNextFile(ArchiveFile file);

        ArchiveFile GetPreviousFile(ArchiveFile file);

        IEnumerable<SegmentInfo> EnumerateSegments();

        List<ArchiveFile> ListFiles();
        List<RecordFragment> GetFragments(SourceKey source, DateTime time);

        List<Gardalor.Archiving.ArchiveDateTimeInterval> GetTimeIntervals(SourceKey source, DateTime from, DateTime to);

        void Optimize();

        void RemoveDrive(SourceKey source);

        bool TryGetStartTime(Guid driveId, out DateTime startTime);
        bool TryGetSourceStartTime(SourceKey source, out DateTime startTime);
    }
}
