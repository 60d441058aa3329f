namespace Gardalor.Config
{
    /// <summary>
    /// The state of an archive drive as the server found it.
    /// </summary>
    public enum ArchiveDriveStatus
    {
        Ok,
        DriveNotExists,
        DublicateDriveId,
        DublicateDriveName,
        ConfFilesNotExists,
        ConfFilesNotMatch,
        ConfFilesBlockedOrCorrupted,

        /// <summary>The names the disk archive (003) and the archive player give the states above.</summary>
        NotExists = DriveNotExists,
        Dublicate = DublicateDriveId,
        NameDublicate = DublicateDriveName,
        Normal = Ok,
    }
}
