/*
 * Deletes archive files and finds them by size and a list of filters.
 */
using System.Collections.Generic;

internal interface IFileLinkCatalog
{
    void DeleteFile(ArchiveFile file);
    List<ArchiveFile> FindFiles(long size, List<FileFilter> filters);
}
