/*
 * Keeps archive files in sequence. It adds and updates files, steps to neighbours, checks which
 * file is latest, sets sizes and reads a drive's start time.
 */
using System;

namespace Gardalor.NewArchive
{
    internal interface IFileSequence
    {
        void Add(ArchiveFile file);
        void Update(ArchiveFile file);
        ArchiveFile GetPrevious(ArchiveFile file);
        ArchiveFile GetNext(ArchiveFile file);
        bool IsLatest(ArchiveFile file);
        void SetSize(ArchiveFile file, long size);

        bool TryGetStart(Guid driveId, out DateTime startTime);
    }
}
