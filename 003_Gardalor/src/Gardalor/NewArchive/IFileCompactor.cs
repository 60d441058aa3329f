/*
 * Compacts archive files: creates segment writers, reports pending writes, and shrinks the file,
 * passing out the bytes removed. Instances are disposable.
 */
using Gardalor.NativeArchive3;
using CommonTools.Parsing;
using PandoraLib.Entities;
using System;
using System.Collections.Concurrent;

namespace Gardalor.NewArchive
{
    internal interface IFileCompactor : IDisposable
    {
        SegmentWriter CreateSegmentWriter(SegmentSpec spec);

        bool HasPendingWrites();
        void ShrinkFile(out long shrinkedBytes);
    }
}
