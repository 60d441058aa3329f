/*
 * Stores a byte count per drive id, with a parameterless reset.
 */
using System;

namespace Gardalor.NewArchive
{
    internal interface IDriveUsageStore
    {
        long GetStoredBytes(Guid driveId);

        void SetStoredBytes(Guid driveId, long bytes);

        void ResetStoredBytes();
    }
}
