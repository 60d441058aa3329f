using System.IO;
using Gardalor;

/// <summary>
/// Where the archive sits: its folder on a drive, and the file in which an older version kept the
/// archive's id.
/// </summary>
public static class ArchivePaths
{
    public const string ArchiveFolderName = "GardalorArchive";

    public static string GetArchiveFolderName() => ArchiveFolderName;

    /// <summary>The archive's folder on a drive, relative to the drive's root.</summary>
    public static string GetLogicDriveDefaultPath() => ArchiveFolderName;

    public static string GetArchiveIdFilePath() => Path.Combine(AppDataPaths.DataFolder, "archive.conf");
}
