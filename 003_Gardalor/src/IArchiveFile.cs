using System;
using System.Collections.Generic;

/// <summary>
/// A database file that supports access waits, backups and integrity checks.
/// </summary>
public interface IArchiveFile
{
    bool Exists();
    /// <summary>
    /// Each wait takes a timeoutMs that defaults to 0 and returns whether that access was obtained.
    /// </summary>
    bool WaitForShare(int timeoutMs = 0);
    bool WaitForExclusive(int timeoutMs = 0);
    bool WaitForRead(int timeoutMs = 0);
    bool WaitForWrite(int timeoutMs = 0);
    bool WaitForDelete(int timeoutMs = 0);
    string GetPath();
    /// <summary>
    /// Lists the backup files. CountBackups gives their number.
    /// </summary>
    List<string> GetBackupFiles();
    int GetVersion();
    int CountBackups();
    DateTime GetCreatedTime();
    long GetSize();
    string GetHash();
    long GetOffset();
    /// <summary>
    /// Corrupted and locked states are queried separately.
    /// </summary>
    bool IsCorrupted();
    bool IsLocked();
}
