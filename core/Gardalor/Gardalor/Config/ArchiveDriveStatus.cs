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
    }
}
