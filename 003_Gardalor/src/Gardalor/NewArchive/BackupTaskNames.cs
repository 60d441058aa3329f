/*
 * Holds two task-name strings; the delete name is the backup name plus a suffix.
 */
namespace Gardalor.NewArchive
{
    static class BackupTaskNames
    {
        public const string BackupTaskName = "DatabaseBackup";

        public const string DeleteBackupTaskName = "DatabaseBackup_Delete";
    }
}
