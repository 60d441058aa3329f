/// <summary>
/// Public contract for backing up, restoring, unlocking, fixating and preparing an IArchiveFile
/// database. It also checks whether a backup or restore can run, whether a backup is valid, and
/// whether the file is readable, and it resolves paths. Each timeout defaults to zero.
/// </summary>
public interface IDatabaseBackupService
{
    void BackupFile(IArchiveFile dbFile, int timeoutMs = 0);
    void RestoreFile(IArchiveFile dbFile, int timeoutMs = 0);
    void UnlockFile(IArchiveFile dbFile, int timeoutMs = 0);
    void FixateFile(IArchiveFile dbFile, int timeoutMs = 0);
    bool CanBackup(IArchiveFile dbFile);
    bool CanRestore(IArchiveFile dbFile);
    void PrepareFile(IArchiveFile dbFile);
    bool FinalizeFileRestore(IArchiveFile dbFile);
    bool TryResolvePath(string path, out string resolvedPath);
    bool IsBackupValid(IArchiveFile dbFile);
    bool IsFileReadable(IArchiveFile dbFile);
}
