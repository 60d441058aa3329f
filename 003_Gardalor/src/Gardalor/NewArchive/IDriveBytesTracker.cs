/*
 * Keeps per-drive byte counts that can be replaced or added to, and finds the record at a byte
 * offset.
 */
using PandoraLib.Entities;
using System;

namespace Gardalor.NewArchive
{
    internal interface IDriveBytesTracker
    {
        RecordPosition GetRecordAt(IArchiveRepository repository, long offset);

        void UpdateDriveBytes(Guid driveId, long bytes);
        void AddDriveBytes(Guid driveId, long bytes);
    }
}
