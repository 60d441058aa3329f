/*
 * Disposable stream that reads byte arrays, with a settable position and a read-only length.
 */
using PandoraLib.Entities;
using System;

namespace Gardalor.NewArchive
{
    internal interface IReadableStream : IDisposable
    {
        long Position { get; set; }
        long Length { get; }
        byte[] ReadBytes(int count);
    }
}
