/*
 * Disposable stream for writing byte ranges at a settable position, with an explicitly settable
 * length.
 */
using Gardalor.NativeArchive3;
using System;

namespace Gardalor.NewArchive
{
    internal interface IWritableStream : IDisposable
    {
        long Position { get; set; }
        long Length { get; }

        void Write(byte[] buffer, int offset, int count);
        void SetLength(long length);
    }
}
