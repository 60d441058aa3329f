using System.Collections.Generic;

namespace Gardalor.GUI
{
    /// <summary>Makes the items of a <see cref="SimpleTreeVm"/> and saves what was checked in them.</summary>
    public interface ITreeBuilder
    {
        List<SimpleTreeItem> CreateTree();

        /// <summary>Gets every checked item of the tree, headers included, at any depth.</summary>
        void SaveChanges(List<SimpleTreeItem> checkedItems);
    }
}
