/*
 * Abstracts the storage behind archive records. It reads record times and opens read and write
 * streams by record key, entry or file candidate. It checks validity, completeness and presence,
 * and enumerates drive, child and other Guid ids. Write streams take the intended size up front,
 * and the key-based write overload also takes an append flag.
 */
using Gardalor.NativeArchive3;
using CommonTools.NET;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Gardalor.NewArchive
{
    internal interface IArchiveRepository
    {
        DateTime GetRecordTime(RecordKey key);

        IReadableStream OpenRead(RecordKey key);
        IReadableStream OpenRead(RecordEntry entry);

        IWritableStream OpenWrite(RecordKey key, long size, bool append);
        IWritableStream OpenWrite(RecordEntry entry, long size);

        IWritableStream OpenWrite(FileCandidate candidate, long size);

        /// <summary>
        /// Yields two booleans: the call's own result, and the completeness flag through the out
        /// parameter.
        /// </summary>
        bool IsCompleteRecord(RecordKey key, out bool complete);
        bool IsValid(RecordEntry entry);
        bool IsPresent(FileCandidate candidate);

        bool TryGetSize(out long size);

        bool ExistsIn(SourceKey source, Guid driveId);

        IEnumerable<Guid> ListDriveIds();

        IEnumerable<ArchiveTypes> ListArchiveTypes(Guid driveId);
        IEnumerable<ChildFilter> ListEntries(Guid driveId, ArchiveTypes archiveType);
        IEnumerable<Guid> ListChildIds(Guid driveId, ArchiveTypes archiveType, ChildFilter filter);

        IEnumerable<Guid> ListFilteredChildIds(Guid driveId, ArchiveTypes archiveType, ChildFilter filter, Guid childId);

        IEnumerable<Guid> ListAllIds();

        IEnumerable<Guid> ListIdsForDrive(Guid driveId);
    }
}
