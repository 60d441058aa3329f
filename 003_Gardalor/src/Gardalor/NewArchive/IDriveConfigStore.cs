/*
 * Persists archive settings for a drive identified by its Guid.
 */
using System;
using System.Runtime.InteropServices;

namespace Gardalor.NewArchive
{
    internal interface IDriveConfigStore
    {
        void StoreDriveConfig(Guid driveId, ArchiveSettings settings);
    }
}
