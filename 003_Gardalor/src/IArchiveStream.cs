/*
 * Disposable stream that exposes writing, seeking, a settable Position and a Length.
 */
using System;

internal interface IArchiveStream : IDisposable
{
    long Position { get; set; }
    long Length { get; }
    void Write(byte[] buffer, int offset, int count);
    void Seek(long position);
}
