using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Gardalor;

namespace GUISDK
{
    /// <summary>
    /// Fills a tree with a check box for each channel of the configuration that may be chosen, and tells
    /// which are checked. CheckedStateChanged is raised with the node whose check changed.
    /// </summary>
    public class CheckableChannelTreeBuilder : IDisposable
    {
        private readonly List<CheckableChannelTreeViewModel> _channelNodes = new List<CheckableChannelTreeViewModel>();
        private readonly List<CheckableChannelTreeViewModel> _contentNodes = new List<CheckableChannelTreeViewModel>();
        private IExtendedTree _tree;

        public event Action<CheckableChannelTreeViewModel> CheckedStateChanged;

        /// <summary>
        /// Puts the channels under the root folder into the tree: only those listed (null: all), and
        /// without the disabled ones when hideDisabledChannels is set.
        /// </summary>
        public void BuildChannelsTree(IExtendedTree tree, ISecObjectDescription rootSecObjectDescription, ICollection<Guid> allowedChannels,
            bool hideDisabledChannels = false)
        {
            Dispose();
            _tree = tree;
            tree.Collection.Clear();
            IEnumerable<IChannelDescription> channels = rootSecObjectDescription.GetAllChildrenChannelDescriptions()
                .Where(channel => allowedChannels == null || allowedChannels.Contains(channel.Id))
                .Where(channel => !hideDisabledChannels || !channel.IsDisabled);
            foreach (IChannelDescription channel in channels)
            {
                var node = new CheckableChannelTreeViewModel(TreeItemType.Channel, channel);
                node.PropertyChanged += OnNodePropertyChanged;
                _channelNodes.Add(node);
                tree.Collection.Add(node);
            }
        }

        /// <summary>Checks exactly the channels listed.</summary>
        public void SetCheckedChannelsByGuid(IEnumerable<Guid> channelIds)
        {
            var ids = new HashSet<Guid>(channelIds);
            foreach (CheckableChannelTreeViewModel node in _channelNodes)
            {
                node.IsChecked = ids.Contains(node.Description.Id);
            }
        }

        public IEnumerable<CheckableChannelTreeViewModel> GetCheckedChannels()
        {
            return _channelNodes.Where(node => node.IsChecked == true).ToList();
        }

        /// <summary>The checked nodes (channels and their parts) of the kinds given.</summary>
        public List<CheckableChannelTreeViewModel> GetCheckedChannels(IEnumerable<TreeItemType> treeItemTypes)
        {
            var types = new HashSet<TreeItemType>(treeItemTypes);
            return _channelNodes.Concat(_contentNodes).Where(node => types.Contains(node.TreeItemType) && node.IsChecked == true).ToList();
        }

        /// <summary>The first node of the tree; null before the tree is built or when it is empty.</summary>
        public CheckableChannelTreeViewModel TopVisibleNode => _channelNodes.FirstOrDefault();

        /// <summary>Puts under each channel's node the nodes the function makes for it (its zones).</summary>
        public void BuildContentForChannelNode(Func<CheckableChannelTreeViewModel, IEnumerable<CheckableChannelTreeViewModel>> createContentNodes)
        {
            foreach (CheckableChannelTreeViewModel channelNode in _channelNodes)
            {
                foreach (CheckableChannelTreeViewModel contentNode in createContentNodes(channelNode))
                {
                    contentNode.PropertyChanged += OnNodePropertyChanged;
                    _contentNodes.Add(contentNode);
                    channelNode.Children.Add(contentNode);
                }
            }
        }

        public void ExpandAllTree(bool isExpanded)
        {
            _tree?.ExpandAllTree(isExpanded);
        }

        public void Dispose()
        {
            foreach (CheckableChannelTreeViewModel node in _channelNodes.Concat(_contentNodes))
            {
                node.PropertyChanged -= OnNodePropertyChanged;
            }

            _channelNodes.Clear();
            _contentNodes.Clear();
        }

        public List<Guid> GetCheckedChannelsIds()
        {
            return GetCheckedChannels().Select(node => node.Description.Id).ToList();
        }

        private void OnNodePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(CheckableChannelTreeViewModel.IsChecked))
            {
                CheckedStateChanged?.Invoke((CheckableChannelTreeViewModel)sender);
            }
        }
    }
}
