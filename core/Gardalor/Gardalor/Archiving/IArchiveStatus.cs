using System;
using Gardalor.ClientServer;

namespace Gardalor.Archiving
{
    /// <summary>How the server's archive stands: what it keeps, how fast it writes and whether it fails to.</summary>
    public interface IArchiveStatus
    {
        /// <summary>What the archive of the type keeps; false when the server keeps no such archive.</summary>
        bool GetServerInfoMultiPlex_50(bool withChannels, ArchiveTypes archiveType, out ArchiveServerInfo info);

        /// <summary>The time of the newest recorded frame; null when nothing is recorded.</summary>
        DateTime? GetLatestRecordTime();

        long GetTotalArchiveSizeInMb();

        long GetArchiveWriteBytesPerSecond();

        double GetArchiveWriteVideoFramesPerSecond();

        double GetArchiveWriteSoundFramesPerSecond();

        bool IsErrorInFramesSaving();

        bool IsErrorInDbSaving();

        bool IsErrorInAllDrivesCorrupted();

        ArchiveWritingDriveTypes GetArchiveWritingDriveTypes();
    }
}
