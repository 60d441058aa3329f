/*
 * Frees space on a drive and reports the bytes deleted. It also deletes files beyond a maximum age
 * in days and reads a drive's minimum archive time.
 */
using Gardalor.Archiving;
using System;

namespace Gardalor.NewArchive
{
    internal interface ISpaceManager
    {
        bool CanFreeSpace();
        bool TryFreeSpace(Guid driveId, out long deletedBytes);

        void DeleteFilesByMaxDeepness(double maxDeepnessInDays);

        bool TryGetMinArchiveTime(Guid driveId, out DateTime result);
    }
}
