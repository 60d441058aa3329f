/*
 * Creates ArchiveReader instances from a time and a search type, for a file, or for a file's next
 * or previous neighbour.
 */
using System;
using Gardalor.NewArchive;

internal interface IReaderFactory
{
    ArchiveReader TryCreateReader(DateTime dateTime, SearchTypes searchType);
    ArchiveReader TryCreateReader(ArchiveFile file);
    ArchiveReader TryCreateNextReader(ArchiveFile file);
    ArchiveReader TryCreatePrevReader(ArchiveFile file);
}
