/*
 * Contract for tracking archive file entries: adding and removing them, stepping to the previous
 * or next entry, asking whether one is open, setting sizes, and finding a timestamp by file id.
 */
using System;

internal interface IArchiveFileManager
{
    void AddFileEntry(ArchiveFile file);
    void RemoveFileEntry(ArchiveFile file);
    ArchiveFile GetPreviousFileEntry(ArchiveFile file);
    ArchiveFile GetNextFileEntry(ArchiveFile file);
    bool IsFileOpen(ArchiveFile file);
    void SetFileSize(ArchiveFile file, long size);
    bool TryGetTimestamp(Guid fileId, out DateTime timestamp);
}
