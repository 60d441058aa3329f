/// <summary>
/// Holds the backup folder name and its derived form, "DatabaseBackup_Delete".
/// </summary>
internal static class BackupNames
{
    public const string BackupFolderName = "DatabaseBackup";
    public const string DeleteBackupFolderName = BackupFolderName + "_Delete";
}
