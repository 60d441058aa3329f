using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Gardalor.ClientServer;
using Gardalor.Config;

/// <summary>The archive drives of the server's settings as the server reports them, with their size and free space.</summary>
public static class CachedLogicDrivesInfoExtractor
{
    public static List<ArchiveDriveInfo> ConvertDrives(List<ArchiveDriveSettings> drives)
    {
        return drives.Select(drive =>
        {
            var info = new ArchiveDriveInfo { Name = drive.DriveName, DriveType = drive.DriveType };
            if (!string.IsNullOrEmpty(drive.Path) && Directory.Exists(drive.Path))
            {
                var driveInfo = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(drive.Path)));
                info.TotalSize = (int)(driveInfo.TotalSize / (1024 * 1024));
                info.FreeSpace = (int)(driveInfo.AvailableFreeSpace / (1024 * 1024));
            }
            return info;
        }).ToList();
    }
}
