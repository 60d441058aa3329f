/*
 * Manages maintenance of database files. Backup, restore, unlock and fixate calls take an optional
 * timeout that defaults to zero and return nothing. CanBackup, CanRestore and HasBackup let
 * callers check beforehand. Restore work is spread over PrepareRestore, RestoreFile and
 * FinalizeFileRestore.
 */
using OpenedFrame;

namespace Gardalor.NewArchive
{
    public interface IDatabaseFileManager
    {
        void BackupFile(IDatabaseFile dbFile, int timeoutMs = 0);
        void RestoreFile(IDatabaseFile dbFile, int timeoutMs = 0);
        void UnlockFile(IDatabaseFile dbFile, int timeoutMs = 0);
        void FixateFile(IDatabaseFile dbFile, int timeoutMs = 0);
        bool CanBackup(IDatabaseFile dbFile);

        bool CanRestore(IDatabaseFile dbFile);
        void PrepareRestore(IDatabaseFile dbFile);

        bool FinalizeFileRestore(IDatabaseFile dbFile);

        bool TryResolvePath(string path, out string resolvedPath);

        bool HasBackup(IDatabaseFile dbFile);
        bool TryDeleteBackup(IDatabaseFile dbFile);
    }
}
