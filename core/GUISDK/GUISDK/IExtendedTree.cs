using System.Collections.ObjectModel;

namespace GUISDK
{
    /// <summary>
    /// A tree control the tree builders fill (see <see cref="ExtendedTree"/>).
    /// </summary>
    public interface IExtendedTree
    {
        ObservableCollection<TreeViewModel> Collection { get; }

        TreeViewModel GetRoot();

        void ExpandAllTree(bool isExpanded);
    }
}
