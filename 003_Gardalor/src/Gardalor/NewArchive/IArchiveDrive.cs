/*
 * Declares an archive drive that has an id and a file table, creates file readers, applies
 * settings, loads and commits its archive, and reports status.
 */
using OpenedFrame;
using System;

namespace Gardalor.NewArchive
{
    internal interface IArchiveDrive
    {
        Guid DriveId { get; }
        IArchiveFileTable FileTable { get; }
        IFileReader CreateFileReader(ArchiveFile file);

        void ApplySettings(ArchiveSettings settings);

        bool IsDriveReady(Guid driveId, int timeoutMs);
        void LoadAchive();
        void Commit();

        void UpdateDescriptionsFiles();

        ArchiveStatus GetStatus();
    }
}
