/*
 * Stores archive index entries; TryGetIndex returns one index plus a list through out parameters.
 */
using System.Collections.Generic;

namespace Gardalor.NewArchive
{
    internal interface IArchiveIndexStore
    {
        void AddIndexEntry(ArchiveIndex index);
        bool TryGetIndex(out ArchiveIndex index, out List<ArchiveIndex> indexes);
        void UpdateIndex(ArchiveIndex index);
    }
}
