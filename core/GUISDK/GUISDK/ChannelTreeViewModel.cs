using Gardalor;

namespace GUISDK
{
    /// <summary>
    /// A node of a channels tree: a folder (CategoryItem) or a channel (Item) of the configuration.
    /// </summary>
    public class ChannelTreeViewModel : TreeViewModel
    {
        public ChannelTreeViewModel(TreeItemType treeItemType, ISecObjectOrChanelDescription description) : base(treeItemType)
        {
            Description = description;
            Name = description?.Name;
        }

        /// <summary>The folder or channel the node stands for.</summary>
        public ISecObjectOrChanelDescription Description { get; }

        public int ChildCount => Children.Count;

        /// <summary>How deep the node lies among the channels tree's nodes: the top folder is 1.</summary>
        public int NodeDepth
        {
            get
            {
                int depth = 0;
                for (TreeViewModel node = this; node is ChannelTreeViewModel; node = node.Parent)
                {
                    depth++;
                }

                return depth;
            }
        }
    }
}
