/*
 * Describes one database file that can be locked, unlocked, backed up, restored and fixated. Each
 * attempt takes an optional timeout that defaults to zero and returns a success flag. The file
 * also exposes its path, file names, page count, version, sizes and state flags.
 */
using System;
using System.Collections.Generic;

namespace Gardalor.NewArchive
{
    public interface IDatabaseFile
    {
        bool IsLocked();
        
        bool TryLock(int timeoutMs = 0);
        bool TryUnlock(int timeoutMs = 0);
        bool TryBackup(int timeoutMs = 0);
        bool TryRestore(int timeoutMs = 0);
        bool TryFixate(int timeoutMs = 0);

        string GetFullPath();
        List<string> GetFileNames();

        int GetPageCount();
        int GetVersion();

        DateTime GetLastWriteTime();

        long GetSizeBytes();
        string GetDisplayName();
        long GetFreeBytes();

        bool IsBackupRequired();
        bool IsReadOnly();
    }
}
