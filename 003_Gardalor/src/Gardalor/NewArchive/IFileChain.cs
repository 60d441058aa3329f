/*
 * Keeps archive files in a chain for stepping to the previous or next file. It registers,
 * unregisters and clears files, sets sizes and reads a drive's start time.
 */
using System;

namespace Gardalor.NewArchive
{
    internal interface IFileChain
    {
        ArchiveFile GetPrevious(ArchiveFile file);

        ArchiveFile GetNext(ArchiveFile file);

        void Unregister(ArchiveFile file);

        void Clear();

        void Register(ArchiveFile file);

        double GetTimeOffset(DateTime time);

        void SetSize(ArchiveFile file, long size);

        bool TryGetStart(Guid driveId, out DateTime startTime);
    }
}
