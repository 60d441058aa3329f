/*
 * Disposable record reader; ShrinkFile reports the number of bytes it removed through an out
 * parameter.
 */
using System;

internal interface IArchiveReader : IDisposable
{
    RecordData ReadRecord(FileMetadata metadata);
    bool HasMoreRecords();
    void ShrinkFile(out long shrinkedBytes);
}
