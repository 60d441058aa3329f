using Gardalor.Config;

namespace GUISDK
{
    /// <summary>
    /// Fills a tree with the configuration's folders (CategoryItem) and channels (Channel), each
    /// folder's subfolders before its channels, the root folder on top and open.
    /// </summary>
    public class ChannelsTreeBuilder
    {
        private readonly bool _hideDisabledChannels;
        private readonly bool _expandAll;

        public ChannelsTreeBuilder(bool hideDisabledChannels, bool expandAll)
        {
            _hideDisabledChannels = hideDisabledChannels;
            _expandAll = expandAll;
        }

        public void BuildChannelsTree(ExtendedTree tree, SecObject rootSecObject)
        {
            tree.Collection.Clear();
            ChannelTreeViewModel root = CreateFolderNode(rootSecObject);
            tree.Collection.Add(root);
            if (_expandAll)
            {
                tree.ExpandAllTree(true);
            }
            root.IsExpanded = true;
        }

        private ChannelTreeViewModel CreateFolderNode(SecObject secObject)
        {
            var node = new ChannelTreeViewModel(TreeItemType.CategoryItem, secObject);
            foreach (SecObject childObject in secObject.childObjects)
            {
                node.Children.Add(CreateFolderNode(childObject));
            }

            foreach (SecChannel channel in secObject.channels)
            {
                if (!_hideDisabledChannels || !channel.IsDisabled)
                {
                    node.Children.Add(new ChannelTreeViewModel(TreeItemType.Channel, channel));
                }
            }

            return node;
        }
    }
}
