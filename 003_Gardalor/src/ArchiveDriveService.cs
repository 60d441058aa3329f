using System.Collections.Generic;
using System.IO;
using System.Linq;
using Gardalor.Archiving;

/// <summary>
/// The drives the archive can use (all of them, unfiltered), the drive of a folder, and where the
/// database server's tools are.
/// </summary>
public class ArchiveDriveService : ArchiveDrivesService
{
    private const string BackupToolName = "nbackup";

    public IEnumerable<DriveInfo> GetUnfilteredLogicalDrives() => GetLogicDrives();

    /// <summary>The drive of the folder, with its free space.</summary>
    public DriveInfo GetSavedDriveInfo(string path) => GetDriveInfo(path);

    /// <summary>
    /// The database server's backup tool: in the given server folder (its "bin" or the folder itself,
    /// as "nbackup.exe"), else the one installed on the path (Debian's firebird3.0-utils).
    /// </summary>
    public string ServerFolder(string defaultServerFolder)
    {
        string found = new[] { Path.Combine(defaultServerFolder, "bin", BackupToolName + ".exe"), Path.Combine(defaultServerFolder, BackupToolName + ".exe") }
            .FirstOrDefault(File.Exists);
        if (found != null)
        {
            return found;
        }
        return (System.Environment.GetEnvironmentVariable("PATH") ?? string.Empty).Split(Path.PathSeparator)
            .Select(folder => Path.Combine(folder, BackupToolName))
            .FirstOrDefault(File.Exists) ?? BackupToolName;
    }
}
