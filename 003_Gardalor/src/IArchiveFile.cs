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

    /// <summary>The database file in use, and whether it exists.</summary>
    string FilePath { get; }
    bool FileExists { get; }
    string WorkFile { get; }
    bool WorkExists { get; }
    /// <summary>The copy a restore builds from the backups, checked before it takes the file's place.</summary>
    string ArchiveFile { get; }
    bool ArchiveExists { get; }
    /// <summary>The file put aside when it was found damaged.</summary>
    bool ReserveExists { get; }
    /// <summary>The full backup (level 0) exists.</summary>
    bool BackupExists { get; }
    bool CanDelete { get; }
    /// <summary>The name of the next backup level's file.</summary>
    string GenerateRandomBackupFile();
    /// <summary>Lets go of the backups of the file once a new full backup replaces them.</summary>
    void SetWorkFileReleased();
}
