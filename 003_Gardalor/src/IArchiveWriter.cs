/*
 * Disposable writer that takes ArchiveRecord2 records one at a time.
 */
using System;

internal interface IArchiveWriter : IDisposable
{
    void Write(ArchiveRecord2 record);
}
