using System;

namespace Gardalor.Config
{
    /// <summary>
    /// One drive of the archive: the drive (its root), the folder on it, and its limits in megabytes.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class ArchiveDriveSettings
    {
        public string DriveName { get; set; }

        public string Path { get; set; }

        public Guid DriveId { get; set; }

        public ArchiveDriveStatus DriveStatus { get; set; }

        /// <summary>The most the archive may take on the drive, MB.</summary>
        public int MaxArchiveSize { get; set; }

        /// <summary>The free space the archive leaves on the drive, MB.</summary>
        public int MinFreeSpace { get; set; }

        /// <summary>Whether the drive is local or on the network.</summary>
        public System.IO.DriveType DriveType { get; set; }

        public bool EnableArchiveOnDrive { get; set; }

        public bool EnableDatabaseOnDrive { get; set; }

        /// <summary>The drive takes the archive only while the other drives can't (emergency drive).</summary>
        public bool EmergencyDrive { get; set; }

        /// <summary>The drive keeps a second copy of the archive.</summary>
        public bool DuplicateDrive { get; set; }
    }
}
