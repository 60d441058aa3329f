using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Gardalor.Config;

namespace Gardalor.Archiving
{
    /// <summary>
    /// The drives the archive may use: the machine's logical drives, a drive found by name or by a
    /// path on it, and unmounting the network drives the settings no longer list.
    /// </summary>
    public class ArchiveDrivesService
    {
        public IEnumerable<DriveInfo> GetLogicDrives()
        {
            return DriveInfo.GetDrives();
        }

        /// <summary>The drive with that root name (case ignored), or null when the machine has none.</summary>
        public DriveInfo GetDriveInfoByName(string driveName)
        {
            return DriveInfo.GetDrives().FirstOrDefault(drive =>
                string.Equals(drive.Name.TrimEnd('\\', '/'), (driveName ?? string.Empty).TrimEnd('\\', '/'), StringComparison.OrdinalIgnoreCase)
                || (drive.Name == "/" && driveName == "/"));
        }

        /// <summary>The drive a path lies on: the mounted drive with the longest root the path starts with.</summary>
        public DriveInfo GetDriveInfo(string path)
        {
            string fullPath = Path.GetFullPath(path);
            return DriveInfo.GetDrives()
                .Where(drive => fullPath.StartsWith(drive.RootDirectory.FullName, StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(drive => drive.RootDirectory.FullName.Length)
                .FirstOrDefault() ?? new DriveInfo(Path.GetPathRoot(fullPath));
        }

        /// <summary>
        /// Unmounts a network drive ("net use X: /delete" on Windows, "umount" elsewhere); a drive that
        /// is not mounted is only logged.
        /// </summary>
        public void DetachNetworkDrive(NetworkDriveSettings networkDrive)
        {
            if (GetDriveInfoByName(networkDrive.DriveLetter) == null)
            {
                LoggerFactory.GetLogger("ArchiveActions").LogInfo("Network drive " + networkDrive.DriveLetter + " is not mounted.");
                return;
            }
            bool windows = Path.DirectorySeparatorChar == '\\';
            var startInfo = new ProcessStartInfo(windows ? "net.exe" : "umount",
                windows ? "use \"" + networkDrive.DriveLetter.Substring(0, 2) + "\" /delete /y" : "\"" + networkDrive.DriveLetter + "\"")
            {
                UseShellExecute = false,
                CreateNoWindow = true,
            };
            using (Process process = Process.Start(startInfo))
            {
                if (!process.WaitForExit(60000) || process.ExitCode != 0)
                {
                    LoggerFactory.GetLogger("ArchiveActions").LogError("Could not unmount network drive " + networkDrive.DriveLetter);
                }
            }
        }
    }
}
