/*
 * Declares ways to get an IFileReader, either by time and search type or from a given ArchiveFile
 * and its neighbours.
 */
using System;
using Gardalor.NewArchive;

internal interface IArchiveReaderFactory
{
	IFileReader
	TryCreateReader(DateTime dateTime, SearchTypes searchType);

	IFileReader
	TryCreateReader(ArchiveFile file);

	IFileReader
	TryCreateNextReader(ArchiveFile file);

	IFileReader
	TryCreatePrevReader(ArchiveFile file);
}
