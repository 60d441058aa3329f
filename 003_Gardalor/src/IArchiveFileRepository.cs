/*
 * Contract for the store of archive files. It creates files per folder key, deletes and adds them,
 * and finds them by size and filters, by time, or as a file's previous or next neighbour. It also
 * lists frame records, record fragments and time intervals, and it can reset or remove a whole
 * folder's files.
 */
using System;
using System.Collections.Generic;
using Gardalor.Archiving;
using Gardalor.NewArchive;

internal interface IArchiveFileRepository
{
    ArchiveFile CreateFile(ArchiveFolderKey key);
    List<ArchiveFile> FindFiles(long size, List<FileFilter> filters);
    void DeleteFile(ArchiveFile file);
    void AddFile(ArchiveFile file);
    void SetFileSize(ArchiveFile file, long size);
    ArchiveFile FindFileByTime(ArchiveFolderKey key, DateTime time, SearchTypes searchType);
    ArchiveFile GetPreviousFile(ArchiveFile file);
    ArchiveFile GetNextFile(ArchiveFile file);
    IEnumerable<FrameRecord> EnumerateRecords();
    List<ArchiveFile> GetAllFiles();
    List<RecordFragment> GetRecordFragments(ArchiveFolderKey key, DateTime time);
    List<ArchiveDateTimeInterval> GetIntervals(ArchiveFolderKey key, DateTime start, DateTime end);
    void Reset();
    void RemoveFolderFiles(ArchiveFolderKey key);
    /// <summary>
    /// The Try methods report through their bool whether the out value was found.
    /// </summary>
    bool TryGetFileTime(Guid fileId, out DateTime time);
    bool TryGetFileStart(ArchiveFolderKey key, out DateTime start);
}
