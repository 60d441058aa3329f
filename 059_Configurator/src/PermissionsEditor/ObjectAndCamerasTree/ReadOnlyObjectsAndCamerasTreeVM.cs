/*
 * Builds and refreshes a read-only tree of security objects and channels that shows one user
 * group's realtime, archive and configure rights. ReBuildTree looks up the group. On the first
 * call it builds the tree with a breadth-first walk of the configuration; on later calls it keeps
 * the existing items and rereads their rights by id. Items are added through
 * GUIcommon.InvokeIfRequired. Each item's search command opens a per-channel permissions editor,
 * and closing that editor rebuilds the tree and reselects the item. Object items report expansion
 * changes to ExpandedToggleButtonVm.
 */
using Gardalor.Config;
using Gardalor.GUI;
using GUISDK.Helpers;
using PermissionsEditorStrings = Localization.Strings.Configurator.PermissionsEditor;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Configurator.TabPermissions.ObjectAndCamerasTree;

namespace Configurator.TabPermissions.Cameras
{
    internal class ReadOnlyCamerasTreeVm : BaseViewModel, IExpandedTreeBuilder
    {
        #region --Public events--

        /// <summary>
        /// Public field. Raised whenever any channel item becomes selected.
        /// </summary>
        public Action ElementWasSelect;

        #endregion

        #region --Private fields--

        /// <summary>
        /// Set by ReBuildTree. The build, update and Search paths all read it.
        /// </summary>
        private UserGroup _currentGroup;
        private readonly CommonConfig _config;
        private readonly DisabledFeaturesInfo _disabledFeaturesInfo;

        #endregion

        #region --Public properties--

        public bool AnyChannelsExist
        {
            get { return NotifyPropertyGet(() => AnyChannelsExist); }
            private set { NotifyPropertySet(() => AnyChannelsExist, value); }
        }

        #region Collapsed/Expand

        public bool AreAllElementsExpanded
        {
            get { return NotifyPropertyGet(() => AreAllElementsExpanded); }
            set { NotifyPropertySet(() => AreAllElementsExpanded, value); }
        }

        public ExpandedToggleButtonVm ExpandedToggleButtonVm
        {
            get { return NotifyPropertyGet(() => ExpandedToggleButtonVm); }
            private set { NotifyPropertySet(() => ExpandedToggleButtonVm, value); }
        }

        public ICommand ExpandAllCommand { get; set; }

        #endregion

        public ObservableCollection<ObjectAndCamerasTreeItem> ObjectsAndChannels { get; }

        #endregion

        #region --Constructor--

        public ReadOnlyCamerasTreeVm(CommonConfig config, DisabledFeaturesInfo disabledFeaturesInfo)
        {
            _config = config;
            _disabledFeaturesInfo = disabledFeaturesInfo;

            ObjectsAndChannels = new ObservableCollection<ObjectAndCamerasTreeItem>();

            ExpandedToggleButtonVm = new ExpandedToggleButtonVm(this);
        }

        #endregion

        #region --Public methods--

        /// <summary>
        /// Exposes the top-level items so the expand and collapse logic can walk them.
        /// </summary>
        public List<IExpandedTree> GetCurrentPermission()
        {
            return ObjectsAndChannels.Cast<IExpandedTree>().ToList();
        }

        public void ReBuildTree(Guid currentGroupId)
        {
            _currentGroup = _config.GetGroupById(currentGroupId);

            // Unknown id: the tree and AnyChannelsExist keep their previous state.
            if (_currentGroup == null)
            {
                return;
            }

            // An empty collection means the tree has never been built. Later calls only refresh
            // items that already exist, matched by id.
            if (ObjectsAndChannels.Count == 0)
            {
                CreateReadOnlyTree();
            }
            else
            {
                UpdateReadOnlyTree();
            }

            AnyChannelsExist = _config.ChannelsConfig.SecChannelsCount > 0;
        }

        public void ClearSelection()
        {
            // Breadth-first walk with a queue, so every level is deselected without recursion.
            var itemsToClear = new Queue<ObjectAndCamerasTreeItem>();
            foreach (var item in ObjectsAndChannels)
            {
                itemsToClear.Enqueue(item);
            }
            while (itemsToClear.Count > 0)
            {
                var itemToUpdate = itemsToClear.Dequeue();
                itemToUpdate.IsSelected = false;
                foreach (var item in itemToUpdate.Items)
                {
                    itemsToClear.Enqueue(item);
                }
            }
        }

        #endregion

        #region --Private methods--

        private void CreateReadOnlyTree()
        {
            GUIcommon.InvokeIfRequired(() => { ObjectsAndChannels.Clear(); });

            // The two queues advance in step: each child object is enqueued at the same moment as
            // its tree item, and the root is the only object without one. When the root is
            // dequeued, treeItemsQueue is empty and parItem is null, so the root's children become
            // top-level items. Every later object then pairs with the next item in treeItemsQueue.
            var sobjsToTravasre = new Queue<SecObject>();
            var treeItemsQueue = new Queue<ObjectAndCamerasTreeItem>();
            sobjsToTravasre.Enqueue(_config.ChannelsConfig.RootSecObject);
            while (sobjsToTravasre.Count > 0)
            {
                var rootObj = sobjsToTravasre.Dequeue();
                var parItem = treeItemsQueue.Count > 0 ? treeItemsQueue.Dequeue() : null;
                // Child objects are created before channels, so under each parent the objects come
                // first.
                foreach (var childObj in rootObj.childObjects)
                {
                    CreateSecObjectTreeItem(sobjsToTravasre, childObj, parItem, treeItemsQueue);
                }
                foreach (var channel in rootObj.channels)
                {
                    CreateSecChannelTreeItem(channel, parItem);
                }
            }
        }

        private void CreateSecChannelTreeItem(SecChannel ch, ObjectAndCamerasTreeItem parItem)
        {
            // Channels are read-only leaves and start expanded.
            var treeItem = new ObjectAndCamerasTreeItem(ch.Name, ch.Id, parItem, false, true, Search)
            {
                IsExpanded = true
            };

            if (parItem != null)
            {
                GUIcommon.InvokeIfRequired(() => { parItem.Items.Add(treeItem); });
            }
            else
            {
                GUIcommon.InvokeIfRequired(() => ObjectsAndChannels.Add(treeItem));
            }

            // These setters cascade upward, so each new channel makes its ancestors recompute
            // their realtime and archive states.
            treeItem.IsRealTimeChecked = _config.IsGrantedRtForGroup(_currentGroup, ch.Id);
            treeItem.IsArchiveTimeChecked = _config.IsGrantedArchiveForGroup(_currentGroup, ch.Id);

            // Only sets the mode flag on this item. No values are converted.
            treeItem.UpdateCheckBoxes(_currentGroup.IsOnePermission);

            treeItem.SelectedChanged += () => { ElementWasSelect?.Invoke(); };
        }

        private void CreateSecObjectTreeItem(Queue<SecObject> sobjsToTraverse, SecObject childSobj, ObjectAndCamerasTreeItem parItem,
            Queue<ObjectAndCamerasTreeItem> treeItems)
        {
            // Enqueued together with its tree item below, which keeps the two queues aligned.
            sobjsToTraverse.Enqueue(childSobj);
            var treeItem = new ObjectAndCamerasTreeItem(childSobj.Name, childSobj.Id, parItem, true, true, Search) {IsExpanded = true};

            if (parItem != null)
            {
                GUIcommon.InvokeIfRequired(() => parItem.Items.Add(treeItem));
            }
            else
            {
                GUIcommon.InvokeIfRequired(() => ObjectsAndChannels.Add(treeItem));
            }

            treeItems.Enqueue(treeItem);

            treeItem.IsConfigureChecked = _config.IsGrantedConfigureForGroup(_currentGroup, childSobj.Id);
            treeItem.IsConfigureRightVisible = !_disabledFeaturesInfo.IsConfigRightDisabled;

            treeItem.UpdateCheckBoxes(_currentGroup.IsOnePermission);

            // Only object items report expansion changes to the toggle button.
            treeItem.ExpandedChanged += ExpandedToggleButtonVm.TreeItemOnExpandedChanged;
        }

        private void UpdateReadOnlyTree()
        {
            // Ids of every object, the root included, and of every channel currently in the
            // configuration.
            var grpObjects = new HashSet<Guid>();
            var grpChannels = new HashSet<Guid>();

            // Обходим всю дерево и заполняем объекты и каналы
            var sobjsToTraverse = new Queue<SecObject>();
            sobjsToTraverse.Enqueue(_config.ChannelsConfig.RootSecObject);
            // Добавление объекта в hashset
            grpObjects.Add(_config.ChannelsConfig.RootSecObject.Id);
            while (sobjsToTraverse.Count > 0)
            {
                var root = sobjsToTraverse.Dequeue();
                foreach (var childObj in root.childObjects)
                {
                    sobjsToTraverse.Enqueue(childObj);
                    grpObjects.Add(childObj.Id);
                }
                foreach (var ch in root.channels)
                {
                    grpChannels.Add(ch.Id);
                }
            }

            var grpObjectsTreeItems = new List<ObjectAndCamerasTreeItem>();
            // One full tree walk per id set, collecting the existing items in pre-order.
            GetTreeItemsById(grpObjects, grpObjectsTreeItems);

            var grpChannelsTreeItems = new List<ObjectAndCamerasTreeItem>();
            GetTreeItemsById(grpChannels, grpChannelsTreeItems);

            // Objects reread only the configure right here; their realtime and archive boxes
            // come from the channel roll-up.
            foreach (var treeItem in grpObjectsTreeItems)
            {
                treeItem.IsConfigureChecked = _config.IsGrantedConfigureForGroup(_currentGroup, treeItem.Id);
                treeItem.UpdateCheckBoxes(_currentGroup.IsOnePermission);
            }

            // Channels reread all three rights and the configure visibility.
            foreach (var treeItem in grpChannelsTreeItems)
            {
                treeItem.IsRealTimeChecked = _config.IsGrantedRtForGroup(_currentGroup, treeItem.Id);
                treeItem.IsArchiveTimeChecked = _config.IsGrantedArchiveForGroup(_currentGroup, treeItem.Id);
                treeItem.IsConfigureChecked = _config.IsGrantedConfigureForGroup(_currentGroup, treeItem.Id);
                treeItem.IsConfigureRightVisible = !_disabledFeaturesInfo.IsConfigRightDisabled;
                treeItem.UpdateCheckBoxes(_currentGroup.IsOnePermission);
            }
        }

        /// <summary>
        /// Handler behind each item's SearchCommand. The parameter is cast to
        /// ObjectAndCamerasTreeItem. It opens the editor for that item's id with a header built
        /// from its name. When the editor closes, its window is closed, the tree is refreshed for
        /// the current group and the same item is selected again.
        /// </summary>
        private void Search(object o)
        {
            var systemPermissionsEditorCreator = new McStyledWindowCreator();
            var pti = (ObjectAndCamerasTreeItem)o;
            var systemPermissionsEditorVm = new GroupsPermissionsToOneChannelEditorVm(_currentGroup.Id, _disabledFeaturesInfo,
                new PermissionsToOneChannelSettings(pti.Id, _config), false, string.Empty, null)
            {
                Header = string.Format(PermissionsEditorStrings.HEaderRigths, pti.Name)
            };
            systemPermissionsEditorVm.OnCloseEditor += () =>
            {
                systemPermissionsEditorCreator.CloseWindow();
                ReBuildTree(_currentGroup.Id);
                SelectItemById(pti.Id);
            };
            systemPermissionsEditorCreator.ShowWindow(systemPermissionsEditorVm);
        }

        /// <summary>
        /// Recursive depth-first search. A null node means start from every top-level item. Matches
        /// are appended in pre-order.
        /// </summary>
        private void GetTreeItemsById(ICollection<Guid> listToObserve, List<ObjectAndCamerasTreeItem> listResult, ObjectAndCamerasTreeItem currNode = null)
        {
            if (currNode == null)
            {
                foreach (var treeItem in ObjectsAndChannels)
                {
                    GetTreeItemsById(listToObserve, listResult, treeItem);
                }
            }
            else
            {
                if (listToObserve.Contains(currNode.Id))
                {
                    listResult.Add(currNode);
                }
                foreach (var childItem in currNode.Items)
                {
                    GetTreeItemsById(listToObserve, listResult, childItem);
                }
            }
        }

        /// <summary>
        /// Breadth-first search that selects the first match and stops. Children are checked as
        /// they are enqueued, so a match among them ends the search one dequeue earlier. Selecting
        /// a channel item raises ElementWasSelect through its SelectedChanged handler.
        /// </summary>
        private void SelectItemById(Guid id)
        {
            var tiToObserve = new Queue<ObjectAndCamerasTreeItem>();
            foreach (var treeItem in ObjectsAndChannels)
            {
                tiToObserve.Enqueue(treeItem);
            }
            while (tiToObserve.Count > 0)
            {
                var curTi = tiToObserve.Dequeue();
                if (curTi.Id == id)
                {
                    curTi.IsSelected = true;
                    break;
                }
                foreach (var childItem in curTi.Items)
                {
                    if (childItem.Id == id)
                    {
                        childItem.IsSelected = true;
                        return;
                    }
                    tiToObserve.Enqueue(childItem);
                }
            }
        }

        #endregion
    }
}
