using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Gardalor;
using Gardalor.Config;
using GUISDK;

using ChannelsConfigEditorStrings = Localization.Strings.Configurator.ChannelsConfigEditor;

namespace Configurator.TabCameras
{
    /// <summary>
    /// Builds the cameras tab's tree of folders and cameras: folders come before cameras in each
    /// folder, every node has the context menu its kind and the user's rights allow, and the menu's
    /// choices come out through ContextMenuActionExecuted (a finished in-place edit as Rename).
    /// </summary>
    internal class ChannelsTreeBuilderWithEditingAndIcons : IDisposable
    {
        private readonly bool _canRemoveChannels;
        private readonly bool _canAddCameras;
        private readonly List<ConfigureChannelsTreeViewModel> _nodes = new List<ConfigureChannelsTreeViewModel>();
        private IExtendedTree _tree;

        public ChannelsTreeBuilderWithEditingAndIcons(bool canRemoveChannels, bool canAddCameras)
        {
            _canRemoveChannels = canRemoveChannels;
            _canAddCameras = canAddCameras;
        }

        public event Action<ContextMenuActionWithInitiator> ContextMenuActionExecuted;

        /// <summary>Whether the current user may change a camera's settings (by the camera's id).</summary>
        public Func<Guid, bool> CanCurrentUserModifyChannelSettings { get; set; } = id => true;

        /// <summary>The node of the configuration's root folder.</summary>
        public ConfigureChannelsTreeViewModel TopVisibleNode { get; private set; }

        public object SelectedItem => (_tree as ExtendedTree)?.SelectedItem;

        public void BuildChannelsTree(ExtendedTree tree, SecObject rootSecObject)
        {
            Clear();
            _tree = tree;
            tree.Collection.Clear();
            TopVisibleNode = InitializeObjectItem(rootSecObject, null);
            TopVisibleNode.IsExpanded = true;
            tree.Collection.Add(TopVisibleNode);
            BuildSubtree(rootSecObject, TopVisibleNode, new HashSet<Guid>());
        }

        /// <summary>
        /// Puts the folders and cameras of the folder under the target node; ids in builtIds (and those
        /// added on the way) are not built twice.
        /// </summary>
        public void BuildSubtree(ISecObjectDescription description, ConfigureChannelsTreeViewModel targetNode, HashSet<Guid> builtIds)
        {
            var secObject = description as SecObject;
            if (secObject == null)
            {
                return;
            }

            foreach (SecObject childObject in secObject.childObjects)
            {
                if (!builtIds.Add(childObject.Id))
                {
                    continue;
                }

                ConfigureChannelsTreeViewModel childNode = InitializeObjectItem(childObject, targetNode);
                targetNode.Children.Insert(GetInsertionPositionForChildSecObject(targetNode), childNode);
                BuildSubtree(childObject, childNode, builtIds);
            }

            foreach (SecChannel channel in secObject.channels)
            {
                if (builtIds.Add(channel.Id))
                {
                    targetNode.Children.Add(InitializeChannelItem(channel, targetNode));
                }
            }
        }

        public ConfigureChannelsTreeViewModel InitializeChannelItem(SecChannel channel, ConfigureChannelsTreeViewModel parentNode)
        {
            var node = new ConfigureChannelsTreeViewModel(TreeItemType.Item, channel)
            {
                IsSoundOn = channel.IsSoundOn,
                IsEditable = CanCurrentUserModifyChannelSettings(channel.Id)
            };

            AddMenuItem(node, ChannelsConfigEditorStrings.ActivateMenuItem, ContextMenuAction.Activate);
            AddMenuItem(node, ChannelsConfigEditorStrings.DeactivateMenuItem, ContextMenuAction.Deactivate);
            if (_canAddCameras)
            {
                AddMenuItem(node, ChannelsConfigEditorStrings.CloneChannelMenuItem, ContextMenuAction.Copy);
                AddMenuItem(node, ChannelsConfigEditorStrings.BatchCreateMenuItem, ContextMenuAction.BatchCreate);
            }

            AddMenuItem(node, ChannelsConfigEditorStrings.CopyMenuItem, ContextMenuAction.CopyInBuffer);
            if (_canRemoveChannels)
            {
                AddMenuItem(node, ChannelsConfigEditorStrings.CutMenuItem, ContextMenuAction.Cut);
            }

            AddMenuItem(node, ChannelsConfigEditorStrings.SaveChannelsConfigMenuItem, ContextMenuAction.Save);
            AddMenuItem(node, ChannelsConfigEditorStrings.RenameMenuItem, ContextMenuAction.BeginEdit);
            AddMenuItem(node, ChannelsConfigEditorStrings.MoveUpMenuItem, ContextMenuAction.MoveUp);
            AddMenuItem(node, ChannelsConfigEditorStrings.MoveDownMenuItem, ContextMenuAction.MoveDown);
            AddMenuItem(node, ChannelsConfigEditorStrings.CopyFirstRtspUrlMenuItem, ContextMenuAction.CopyFirstRtspUrl);
            AddMenuItem(node, ChannelsConfigEditorStrings.CopySecondRtspUrlMenuItem, ContextMenuAction.CopySecondRtspUrl);
            AddMenuItem(node, ChannelsConfigEditorStrings.CopyCommonRtspUrlMenuItem, ContextMenuAction.CopyCommonRtspUrl);
            AddMenuItem(node, ChannelsConfigEditorStrings.CopySnapshotUrlMenuItem, ContextMenuAction.CopySnapshotUrl);
            if (_canRemoveChannels)
            {
                AddMenuItem(node, ChannelsConfigEditorStrings.DeleteMenuItem, ContextMenuAction.Delete);
            }

            Track(node);
            return node;
        }

        public ConfigureChannelsTreeViewModel InitializeObjectItem(SecObject secObject, ConfigureChannelsTreeViewModel parentNode)
        {
            var node = new ConfigureChannelsTreeViewModel(TreeItemType.CategoryItem, secObject);
            bool isTopNode = parentNode == null;

            if (_canAddCameras)
            {
                AddMenuItem(node, ChannelsConfigEditorStrings.AddChannelMenuItem, ContextMenuAction.AddChannel);
            }

            AddMenuItem(node, ChannelsConfigEditorStrings.AddSecurityObjectMenuItem, ContextMenuAction.AddFolder);
            AddMenuItem(node, ChannelsConfigEditorStrings.PasteMenuItem, ContextMenuAction.Paste, false);
            AddMenuItem(node, ChannelsConfigEditorStrings.LoadChannelsConfigMenuItem, ContextMenuAction.Load);
            AddMenuItem(node, ChannelsConfigEditorStrings.SaveChannelsConfigMenuItem, ContextMenuAction.Save);
            AddMenuItem(node, ChannelsConfigEditorStrings.ExpandMenuItem, ContextMenuAction.Expand);
            AddMenuItem(node, ChannelsConfigEditorStrings.CollapseMenuItem, ContextMenuAction.Collapse);
            if (!isTopNode)
            {
                AddMenuItem(node, ChannelsConfigEditorStrings.CopyMenuItem, ContextMenuAction.CopyInBuffer);
                if (_canRemoveChannels)
                {
                    AddMenuItem(node, ChannelsConfigEditorStrings.CutMenuItem, ContextMenuAction.Cut);
                }

                AddMenuItem(node, ChannelsConfigEditorStrings.RenameMenuItem, ContextMenuAction.BeginEdit);
                AddMenuItem(node, ChannelsConfigEditorStrings.MoveUpMenuItem, ContextMenuAction.MoveUp);
                AddMenuItem(node, ChannelsConfigEditorStrings.MoveDownMenuItem, ContextMenuAction.MoveDown);
                if (_canRemoveChannels)
                {
                    AddMenuItem(node, ChannelsConfigEditorStrings.DeleteMenuItem, ContextMenuAction.Delete);
                }
            }

            Track(node);
            return node;
        }

        /// <summary>Folders stand before cameras: a new folder goes after the folders the parent holds.</summary>
        public int GetInsertionPositionForChildSecObject(ConfigureChannelsTreeViewModel parentNode)
        {
            if (parentNode == null)
            {
                return 0;
            }

            return parentNode.Children.Count(child => child.TreeItemType == TreeItemType.CategoryItem);
        }

        public void SetSelectedNode(TreeViewModel node)
        {
            (_tree as ExtendedTree)?.SetSelectedNode(node, true);
        }

        public void Dispose()
        {
            Clear();
        }

        private void AddMenuItem(ConfigureChannelsTreeViewModel node, string header, ContextMenuAction action, bool isEnabled = true)
        {
            ContextMenuItem item = ContextMenuItem.CreateContextMenuItem(header, action, isEnabled);
            item.ActionExecuted += menuAction => RaiseContextMenuActionExecuted(node, menuAction);
            node.ContextMenuItems.Add(item);
        }

        private void Track(ConfigureChannelsTreeViewModel node)
        {
            node.PropertyChanged += OnNodePropertyChanged;
            _nodes.Add(node);
        }

        private void OnNodePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var node = (ConfigureChannelsTreeViewModel)sender;
            // An in-place edit that has ended is a rename.
            if (e.PropertyName == nameof(ConfigureChannelsTreeViewModel.IsInEditMode) && !node.IsInEditMode)
            {
                RaiseContextMenuActionExecuted(node, ContextMenuAction.Rename);
            }
        }

        private void RaiseContextMenuActionExecuted(ConfigureChannelsTreeViewModel node, ContextMenuAction action)
        {
            if (action == ContextMenuAction.BeginEdit && !node.IsEditable)
            {
                return;
            }

            ContextMenuActionExecuted?.Invoke(new ContextMenuActionWithInitiator(node, action));
        }

        private void Clear()
        {
            foreach (ConfigureChannelsTreeViewModel node in _nodes)
            {
                node.PropertyChanged -= OnNodePropertyChanged;
            }

            _nodes.Clear();
        }
    }
}
