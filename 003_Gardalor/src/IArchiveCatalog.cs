/*
 * Declares a contract for a catalog of archives: a readiness check, size and date lookups by
 * archive id, creating and purging archives, committing, and reading logical drive parts and
 * configs.
 */
using Gardalor.Archiving;
using Gardalor.NewArchive;
using System;
using System.Collections.Generic;

public interface IArchiveCatalog
{
    bool IsReady();

    bool TryGetArchiveSize(Guid archiveId, out long size);

    void SetUsageThreshold(double threshold);

    void Commit();

    Guid CreateArchive(DateTime date, bool flag, ArchiveTypes archiveType);

    void PurgeBefore(DateTime date);

    bool TryGetArchiveDate(Guid archiveId, out DateTime date);

    List<ArchiveLogicDrivePart> GetDriveParts();

    /// <summary>
    /// Overload that takes an archive type, unlike the parameterless one above.
    /// </summary>
    List<ArchiveLogicDrivePart> GetDriveParts(ArchiveTypes archiveType);

    ArchiveLogicDriveConfig GetDriveConfig(Guid driveId);

    DateTime? GetLastArchiveDate(Guid archiveId);
}
