using Gardalor;
using GUISDK.Controls.Trees.ViewModels.TreeViewModels;

namespace GUISDK
{
    /// <summary>
    /// A checkable node of a channels tree, standing for a channel.
    /// </summary>
    public class CheckableChannelTreeViewModel : CheckableTreeViewModelWithIcon
    {
        public CheckableChannelTreeViewModel(TreeItemType treeItemType, IChannelDescription description)
            : base(description.Name, treeItemType.ToString())
        {
            TreeItemType = treeItemType;
            Description = description;
        }

        public TreeItemType TreeItemType { get; }

        public IChannelDescription Description { get; }

        /// <summary>True for the tree's top node, which stands for no channel of its own.</summary>
        public bool IsRoot { get; set; }
    }
}
