/*
 * Public entry point for archive management: recording status, drive sizes and start times,
 * age-based deletion, archive creation and retention start. GetDriveParts has an overload that
 * narrows the parts by archive type, and sizes and last archive times use Try methods with out
 * values.
 */
using Gardalor.Archiving;
using OpenedFrame;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Gardalor.NewArchive
{
    public interface IArchiveService
    {
        bool IsRecording();

        bool TryGetDriveSize(Guid driveId, out long size);

        void DeleteOlderThan(double days);

        void ResetState();
        Guid CreateArchive(DateTime startTime, bool overwrite, Gardalor.NewArchive.ArchiveTypes archiveType);

        void SetRetentionStart(DateTime time);
        bool TryGetLastArchiveTime(Guid driveId, out DateTime time);
        List<ArchiveLogicDrivePart> GetDriveParts();
        List<ArchiveLogicDrivePart> GetDriveParts(ArchiveTypes archiveType);

        ArchiveLogicDriveConfig GetDriveConfig(Guid driveId);

        DateTime? GetDriveStartTime(Guid driveId);
    }
}
