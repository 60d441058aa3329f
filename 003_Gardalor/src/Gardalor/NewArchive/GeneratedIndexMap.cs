using System.Collections.Generic;
using System.Linq;

namespace Gardalor.NewArchive
{
    /// <summary>The indexes of one group of an index repair, newest last.</summary>
    internal class GeneratedIndexMap : IArchiveIndexManager
    {
        private readonly List<ArchiveIndex> _indexes = new List<ArchiveIndex>();

        public void AddIndex(ArchiveIndex index)
        {
            _indexes.Add(index);
        }

        public bool TryLoadIndexes(out ArchiveIndex currentIndex, out List<ArchiveIndex> indexes)
        {
            indexes = _indexes.ToList();
            currentIndex = indexes.LastOrDefault();
            return currentIndex != null;
        }

        public void RemoveIndex(ArchiveIndex index)
        {
            _indexes.RemoveAll(item => item.Info.IndexGuid == index.Info.IndexGuid);
        }
    }
}
