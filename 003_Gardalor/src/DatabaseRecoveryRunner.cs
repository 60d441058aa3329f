/// <summary>
/// Backs up one database file through the backup service: when the file opens, stray copies are
/// cleared and the next backup level is made; a file that does not open is a recovery failure.
/// </summary>
internal class DatabaseRecoveryRunner
{
    private readonly IArchiveFile _file;
    private readonly IDatabaseBackupService _backupService;

    public DatabaseRecoveryRunner(IArchiveFile file, IDatabaseBackupService backupService)
    {
        _file = file;
        _backupService = backupService;
    }

    public void RunDefaultBackup()
    {
        if (!_file.Exists())
        {
            return;
        }
        if (!_backupService.CanBackup(_file))
        {
            throw new RecoveryException("The database file does not open: " + _file.GetPath());
        }
        _backupService.PrepareFile(_file);
        _backupService.BackupFile(_file);
    }
}
