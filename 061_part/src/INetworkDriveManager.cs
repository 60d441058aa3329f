using System.Collections.Generic;
using System.IO;
using Gardalor.Config;

/// <summary>The machine's drives and the network folders the archive is kept on (net use, Windows only).</summary>
internal interface INetworkDriveManager
{
    DriveInfo CreateDriveInfo(string driveName);

    DriveInfo FindSystemDrive();

    IEnumerable<DriveInfo> GetAllDrives();

    void RefreshDrives();

    string ResolvePath(string path);

    bool ShareOneNetworkFolder(NetworkDriveSettings ds, bool isServerRunNotAsSystem);

    void CreateDirectory(string path);

    bool DetachNetworkDrive(NetworkDriveSettings networkDriveSettings);
}
