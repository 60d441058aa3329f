/*
 * Disposable reader over its current archive file; it seeks a record by time and returns file
 * links.
 */
using OpenedFrame;
using System;

namespace Gardalor.NewArchive
{
    internal interface IFileReader : IDisposable
    {
        ArchiveFile CurrentFile { get; }

        IPageWriter SeekRecord(DateTime time, SearchTypes searchType, bool exact);
        FileLink GetFileLinks();
    }
}
