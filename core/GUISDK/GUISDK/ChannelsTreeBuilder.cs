using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Config;
using GUISDK.Trees;

namespace GUISDK
{
    /// <summary>
    /// Fills a tree with the configuration's folders (CategoryItem) and channels (Channel), each
    /// folder's subfolders before its channels, the root folder on top and open. A report's tree is
    /// filled with the channels it offers, one checkable node each (ChannelsTreeNodeChannel).
    /// </summary>
    public class ChannelsTreeBuilder : IDisposable
    {
        private readonly bool _hideDisabledChannels;
        private readonly bool _expandAll;
        private readonly List<ChannelsTreeNodeChannel> _channelNodes = new List<ChannelsTreeNodeChannel>();
        private IExtendedTree _tree;

        public ChannelsTreeBuilder()
            : this(false, true)
        {
        }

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

        /// <summary>The channels under the root folder that are listed, without the disabled ones when hideDisabledChannels is set.</summary>
        public void BuildChannelsTree(IExtendedTree tree, ISecObjectDescription rootSecObjectDescription, List<Guid> allowedChannels, bool hideDisabledChannels)
        {
            _tree = tree;
            _channelNodes.Clear();
            tree.Collection.Clear();
            foreach (IChannelDescription channel in rootSecObjectDescription.GetAllChildrenChannelDescriptions()
                         .Where(channel => allowedChannels.Contains(channel.Id) && (!hideDisabledChannels || !channel.IsDisabled)))
            {
                var node = new ChannelsTreeNodeChannel(channel);
                _channelNodes.Add(node);
                tree.Collection.Add(node);
            }
        }

        /// <summary>Checks exactly the channels listed.</summary>
        public void SetCheckedChannelsByGuid(IEnumerable<Guid> channelIds)
        {
            var ids = new HashSet<Guid>(channelIds);
            foreach (ChannelsTreeNodeChannel node in _channelNodes)
            {
                node.IsChecked = ids.Contains(node.Description.Id);
            }
        }

        public void ExpandAllTree(bool isExpanded)
        {
            _tree?.ExpandAllTree(isExpanded);
        }

        public void Dispose()
        {
            _channelNodes.Clear();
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
