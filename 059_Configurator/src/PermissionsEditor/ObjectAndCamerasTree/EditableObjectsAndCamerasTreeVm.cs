/*
 * Shows and edits a group's real-time, archive and configure rights per camera as a tree of sites
 * and channels, and saves the real-time and archive rights back to the config. ReBuildTree builds
 * the tree on the first call and afterwards refreshes existing items in place, both by a
 * breadth-first walk of the site hierarchy. During the build, each item change runs through
 * GUIcommon.InvokeIfRequired. SaveChanges reads the root's leaves and allows or forbids each
 * config channel. The one-permission switch is pushed to the items and stored on the group at
 * once.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using Gardalor.Config;
using Gardalor.GUI;
using GUISDK.Helpers;
using Localization.Strings;

namespace Configurator.TabPermissions.ObjectAndCamerasTree
{
    internal class EditableObjectsAndCamerasTreeVm:BaseViewModel, IStage, IExpandedTreeBuilder
    {
        public string Name { get; }
        /// <summary>
        /// Group being edited; ReBuildTree does nothing while it is null.
        /// </summary>
        readonly UserGroup _currentGroup;
        readonly CommonConfig _config;
        /// <summary>
        /// Decides whether the configure column is shown; the same value is set on the root,
        /// headers and leaves.
        /// </summary>
        readonly DisabledFeaturesInfo _disabledFeaturesInfo;
        public ICommand ExpandAllCommand { get; set; }
               
        /// <summary>
        /// Receives this instance as IExpandedTreeBuilder, and every item created here reports its
        /// ExpandedChanged event to it.
        /// </summary>
        public ExpandedToggleButtonVm ExpandedToggleButtonVm
        {
            get { return NotifyPropertyGet(() => ExpandedToggleButtonVm); }
            private set { NotifyPropertySet(() => ExpandedToggleButtonVm, value); }
        }

        public bool IsStageChecked
        {
            get {return NotifyPropertyGet(() => IsStageChecked); }
            set { NotifyPropertySet(() => IsStageChecked, value); }
        }

        public bool IsOnePermissionForRtAndArchive
        {
            get
            {
                return NotifyPropertyGet(() => IsOnePermissionForRtAndArchive);
            }
            set
            {
                NotifyPropertySet(() => IsOnePermissionForRtAndArchive, value);

                // The value just stored is applied to each top-level item, which is only the root.
                // It is also written to the group right away rather than in SaveChanges.
                var isOne = IsOnePermissionForRtAndArchive;
                foreach (var item in ObjectsAndChannels)
                    item.ChangeCheckBoxOnePermissionValue(isOne);

                _currentGroup.IsOnePermission = isOne;
            }
        }

        /// <summary>
        /// Holds at most one item, the all-objects root, with sites and channels nested in its
        /// Items.
        /// </summary>
        public ObservableCollection<ObjectAndCamerasTreeItem> ObjectsAndChannels
        {
            get { return NotifyPropertyGet(() => ObjectsAndChannels); }
            private set { NotifyPropertySet(() => ObjectsAndChannels, value); }
        }

        public bool IsLoading
        {
            get { return NotifyPropertyGet(() => IsLoading); }
            private set { NotifyPropertySet(() => IsLoading, value); }
        }


        public EditableObjectsAndCamerasTreeVm(UserGroup currentGroup, CommonConfig config, DisabledFeaturesInfo disabledFeaturesInfo)
        {
            _currentGroup = currentGroup;
            _config = config;
            _disabledFeaturesInfo = disabledFeaturesInfo;

            ObjectsAndChannels = new ObservableCollection<ObjectAndCamerasTreeItem>();

            Name = Strings.Configurator.PermissionsEditor.ObjectsAndCamerasHeader;

            ExpandedToggleButtonVm = new ExpandedToggleButtonVm(this);
        }

        /// <summary>
        /// Builds the tree when the collection is empty and otherwise updates the existing items. A
        /// config with no channels leaves the collection empty, so each later call tries to build
        /// again.
        /// </summary>
        public void ReBuildTree()
        {
            if (_currentGroup == null)
                return;

            IsLoading = true;

            if (ObjectsAndChannels.Count == 0)
                CreateEditableTree();
            else
                UpdateEditableTree();

            // Pushes the group's stored setting into the items after either the build or the
            // update.
            IsOnePermissionForRtAndArchive = _currentGroup.IsOnePermission;
            IsLoading = false;
        }

        /// <summary>
        /// Walks the sites in the same order as the build, but finds existing items by Id and
        /// refreshes them from the config instead of creating new ones. Each lookup searches the
        /// whole tree from the top.
        /// </summary>
        void UpdateEditableTree()
        {
            if (_config.ChannelsConfig.SecChannels.Any() == false)
                return;

            var sobjsToTraverse = new Queue<SecObject>();
            sobjsToTraverse.Enqueue(_config.ChannelsConfig.RootSecObject);

            while (sobjsToTraverse.Count > 0)
            {
                var sc = sobjsToTraverse.Dequeue();

                // The root is never null here, because updates only run on a non-empty collection
                // whose single item has Guid.Empty. It is refreshed once per site dequeued: a root
                // site with two child sites refreshes it three times.
                var root = GetTreeItemById(Guid.Empty);
                root.IsConfigureRightVisible = IsConfigureRightVisible();

                foreach (var childSobj in sc.childObjects)
                {
                    sobjsToTraverse.Enqueue(childSobj);
                    var headerItem = GetTreeItemById(childSobj.Id);
                    // A site added after the tree was built is skipped, like a missing camera.
                    if (headerItem == null)
                        continue;
                    headerItem.IsConfigureRightVisible = IsConfigureRightVisible();
                    headerItem.UpdateCheckBoxes(_currentGroup.IsOnePermission);
                }

                foreach (var ch in sc.channels)
                {
                    var childItem = GetTreeItemById(ch.Id);
                    if (childItem == null)
                        continue;

                    // Leaves reread all three grants from the config for the group, while site
                    // headers get no grant values of their own here.
                    childItem.IsRealTimeChecked = _config.IsGrantedRtForGroup(_currentGroup, ch.Id);
                    childItem.IsArchiveTimeChecked = _config.IsGrantedArchiveForGroup(_currentGroup, ch.Id);
                    childItem.IsConfigureChecked = _config.IsGrantedConfigureForGroup(_currentGroup, ch.Id);
                    childItem.IsConfigureRightVisible = IsConfigureRightVisible();
                    childItem.UpdateCheckBoxes(_currentGroup.IsOnePermission);
                }
            }
        }

        bool IsConfigureRightVisible()
        {
            return !_disabledFeaturesInfo.IsConfigRightDisabled;
        }

        ObjectAndCamerasTreeItem GetTreeItemById(Guid id)
        {
            // Breadth-first search from the top-level items that returns the first item with the
            // Id, or null if none matches. Children are tested as they are queued, and Guid.Empty
            // finds the root first.
            var treeItemsToTraverse = new Queue<ObjectAndCamerasTreeItem>();
            foreach (var item in ObjectsAndChannels)
                treeItemsToTraverse.Enqueue(item);

            while (treeItemsToTraverse.Count > 0)
            {
                var parItem = treeItemsToTraverse.Dequeue();
                if (parItem.Id == id)
                    return parItem;

                foreach (var childItem in parItem.Items)
                {
                    if (childItem.Id == id)
                        return childItem;
                    treeItemsToTraverse.Enqueue(childItem);
                }
            }
            return null;
        }

        public void SaveChanges()
        {
            // Does nothing before the tree is built. Only real-time and archive grants are written
            // here.
            if (ObjectsAndChannels.Count == 0)
                return;

            var rtItems = ObjectsAndChannels.First().GetRealTimeLeafs();

            // Every channel in the config is written, so a channel with no matching leaf, such as
            // one added after the build, is forbidden.
            foreach (var channel in _config.ChannelsConfig.SecChannels)
            {
                if (rtItems.Any(a => a.Id == channel.Id))
                    _config.AllowRTchannel(channel.Id, _currentGroup);
                else
                    _config.ForbidRTchannel(channel.Id, _currentGroup);
            }

            var archiveItems = ObjectsAndChannels.First().GetArchiveLeafs();

            foreach (var channel in _config.ChannelsConfig.SecChannels)
            {
                if (archiveItems.Any(a => a.Id == channel.Id))
                    _config.AllowArchiveChannel(channel.Id, _currentGroup);
                else
                    _config.ForbidArchiveChannel(channel.Id, _currentGroup);
            }
        }

        public List<IExpandedTree> GetCurrentPermission()
        {
            // Exposes the top-level items through IExpandedTreeBuilder: either the root alone, or
            // nothing before a build.
            return ObjectsAndChannels.Cast<IExpandedTree>().ToList();
        }

        void CreateEditableTree()
        {
            Gardalor.GUI.GUIcommon.InvokeIfRequired(() => ObjectsAndChannels.Clear());
            // Without channels the collection stays empty and no root is created, even if sites
            // exist.
            if (_config.ChannelsConfig.SecChannels.Any() == false)
                return;

            var sobjsToTraverse = new Queue<SecObject>();
            var treeItemsToTraverse = new Queue<ObjectAndCamerasTreeItem>();
            sobjsToTraverse.Enqueue(_config.ChannelsConfig.RootSecObject);
            Gardalor.GUI.GUIcommon.InvokeIfRequired(() =>
                                                      {
                                                          // The root takes Guid.Empty as its Id, and
                                                          // UpdateEditableTree uses that Id to find it again.
                                                          var root = new ObjectAndCamerasTreeItem(Strings.Configurator.PermissionsEditor.AllObjectsAndCamerasHeader,
                                                                                                  Guid.Empty,
                                                                                                  null,
                                                                                                  true,
                                                                                                  false,
                                                                                                  null)
                                                                         {
                                                                             IsExpanded = true
                                                                         };
                                                          root.ExpandedChanged += () => ExpandedToggleButtonVm.TreeItemOnExpandedChanged();
                                                          treeItemsToTraverse.Enqueue(root);
                                                          root.IsConfigureRightVisible = IsConfigureRightVisible();
                                                          ObjectsAndChannels.Add(root);
                                                      });
            
            // The loop dequeues one tree item for every site, so it relies on the root and each
            // header having been enqueued by the preceding InvokeIfRequired calls. Within a
            // parent, child sites are added before its channels.
            while (sobjsToTraverse.Count > 0)
            {
                var sc = sobjsToTraverse.Dequeue();
                var parItem = treeItemsToTraverse.Dequeue();
                foreach (var childSobj in sc.childObjects)
                    Gardalor.GUI.GUIcommon.InvokeIfRequired(() => CreateHeaderItem(sobjsToTraverse, childSobj, parItem, treeItemsToTraverse));

                foreach (var ch in sc.channels)
                    Gardalor.GUI.GUIcommon.InvokeIfRequired(() => CreateChildItem(ch, parItem)); 
            }
        }

        void CreateChildItem(SecChannel ch, ObjectAndCamerasTreeItem parItem)
        {
            // Leaves take the channel's Id, so UpdateEditableTree and SaveChanges can match them
            // to config channels.
            var childItem = new ObjectAndCamerasTreeItem(ch.Name,
                                                             ch.Id,
                                                             parItem,
                                                             false,
                                                             false,
                                                             null)
                                {
                                    IsExpanded = true
                                };

            parItem.Items.Add(childItem);
           childItem.IsRealTimeChecked = _config.IsGrantedRtForGroup(_currentGroup, ch.Id);
               childItem.IsArchiveTimeChecked = _config.IsGrantedArchiveForGroup(_currentGroup, ch.Id);
               childItem.IsConfigureChecked = _config.IsGrantedConfigureForGroup(_currentGroup, ch.Id);
               // The grants are read before UpdateCheckBoxes is called with the group's
               // one-permission setting.
               childItem.UpdateCheckBoxes(_currentGroup.IsOnePermission);
            childItem.ExpandedChanged += () => ExpandedToggleButtonVm.TreeItemOnExpandedChanged();
            childItem.IsConfigureRightVisible = IsConfigureRightVisible();
        }

        void CreateHeaderItem(Queue<SecObject> sobjsToTraverse, SecObject childSobj, ObjectAndCamerasTreeItem parItem, Queue<ObjectAndCamerasTreeItem> treeItems)
        {
            // Enqueues the site and its item together to keep the walk's queues paired. Unlike in
            // ChannelsTreeBuilder, headers here take the site's Id so that UpdateEditableTree can
            // find them.
            sobjsToTraverse.Enqueue(childSobj);
            var headerItem = new ObjectAndCamerasTreeItem(childSobj.Name,
                                                               childSobj.Id,
                                                               parItem,
                                                               true,
                                                               false,
                                                               null)
                                 {
                                     IsExpanded = true
                                 };

            parItem.Items.Add(headerItem);
            treeItems.Enqueue(headerItem);
            headerItem.IsConfigureRightVisible = IsConfigureRightVisible();
            headerItem.UpdateCheckBoxes(_currentGroup.IsOnePermission);
            headerItem.ExpandedChanged += () => ExpandedToggleButtonVm.TreeItemOnExpandedChanged();
        }

        /// <summary>
        /// Same as ReBuildTree: the first call builds the tree, and later calls refresh it in
        /// place.
        /// </summary>
        public void Reinitialize()
        {
            ReBuildTree();
        }
    }
}
