using System;
using System.IO;

/// <summary>Where the archive keeps its databases: the "db" folder of its drive, one file per archive and kind.</summary>
internal static class BackupPathBuilder
{
    public static string GenerateDatabaseFilePath(string archiveBaseDirectory, Guid archiveId, string extension)
    {
        return Path.Combine(archiveBaseDirectory, ArchiveFileManager.DbDirectoryName, archiveId.ToString("N") + extension);
    }
}
