/*
 * Contract for a set of archive files. It finds a file's neighbours, adds, removes and clears
 * files, updates sizes, maps a time to a double offset, and looks up a file's time by id.
 */
using System;

internal interface IArchiveFileSet
{
    ArchiveFile GetPreviousFile(ArchiveFile file);
    ArchiveFile GetNextFile(ArchiveFile file);
    void AddFile(ArchiveFile file);
    void Clear();
    void RemoveFile(ArchiveFile file);
    double GetOffsetForTime(DateTime time);
    void SetFileSize(ArchiveFile file, long size);
    bool TryGetFileTime(Guid fileId, out DateTime time);
}
