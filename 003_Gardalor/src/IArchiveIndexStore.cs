/*
 * Contract for storing archive index data. Files are added or removed, and indexes are saved
 * together with their file links. It also looks up an index key for an item, clears a cache, and
 * stops with a bounded wait.
 */
using System.Collections.Generic;
using Gardalor.NewArchive;

internal interface IArchiveIndexStore
{
    void AddFile(ArchiveFile file);
    void RemoveFile(ArchiveFile file);
    bool TerminateAndWait(int waitMs);
    bool TrySaveArchiveIndex(ArchiveIndex index, FileLinks[] fileLinkses);
    bool TryGetIndexKey(ArchiveItem item, out ArchiveIndexKey key);
    void ClearCache();
    void SaveFileLinks(List<ValueWithTime<ArchiveFile>> files, List<FileLinks> fileLinkses, ArchiveIndex index);
}
