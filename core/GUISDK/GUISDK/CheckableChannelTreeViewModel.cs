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

        /// <summary>A node for a part of a channel (a zone), checked or not from the start.</summary>
        public CheckableChannelTreeViewModel(TreeItemType treeItemType, ISecObjectOrChanelDescription description, bool isChecked)
            : base(description.Name, treeItemType.ToString())
        {
            TreeItemType = treeItemType;
            Description = description;
            IsChecked = isChecked;
        }

        public TreeItemType TreeItemType { get; }

        public ISecObjectOrChanelDescription Description { get; }

        /// <summary>True for the tree's top node, which stands for no channel of its own.</summary>
        public bool IsRoot { get; set; }
    }
}
