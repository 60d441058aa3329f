/*
 * Clears a drive's records and sets its capacity and last write time.
 */
using System;
using System.Runtime.InteropServices;

namespace Gardalor.NewArchive
{
    internal interface IDriveMaintenance
    {
        void ClearDriveRecords(Guid driveId);

        void SetDriveCapacity(Guid driveId, long capacity);
        void SetDriveLastWrite(Guid driveId, DateTime time);
    }
}
