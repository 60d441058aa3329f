/*
 * Disposable cursor that opens an ArchiveFrameReader by an index and a double position.
 */
using System;

internal interface IFrameCursor : IDisposable
{
    ArchiveFrameReader OpenFrame(int index, double position);
}
