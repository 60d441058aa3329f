using Gardalor.Archiving;

/// <summary>
/// The catalog of one logical drive of the archive: the drive's configuration file (ArchiveLogicDrive.xml).
/// </summary>
public class ArchiveCatalog
{
    public ArchiveCatalog(ArchiveLogicDriveConfig driveConfig)
    {
        DriveConfig = driveConfig;
    }

    public ArchiveLogicDriveConfig DriveConfig { get; }
}
