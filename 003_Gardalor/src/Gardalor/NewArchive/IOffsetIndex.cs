/*
 * Loads offsets, returning a worker and passing out native handles and an offset table.
 */
using Gardalor.NativeArchive3;
using System.Collections.Generic;
using System;

namespace Gardalor.NewArchive
{
    internal interface IOffsetIndex
    {
        IArchiveWorker TryLoadOffsets(IFileLinkAttacher linkAttacher, out List<IntPtr> handles, out OffsetTable offsets);
    }
}
