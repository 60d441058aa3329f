/*
 * Builds the grid-type permission tree for the group whose Id the selected-item provider reports,
 * and writes the checked leaves back to that group's GridTypesAllowed. CreateTree returns one of
 * two shapes, chosen by the flag given at construction: a read-only flat list, or an editable tree
 * with one root item that holds a child for each grid type. SaveChanges reads the provider's Id
 * again, so the group written is whichever one is selected at save time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.GUI.ObjectTreeHelpers;

namespace Configurator.PermissionsEditor
{
    public class GridTypesTreeBuilder : ITreeBuilder
    {
        #region Fields

        /// <summary>
        /// Queried for the current group Id on every CreateTree and SaveChanges call, not once at
        /// construction.
        /// </summary>
        private readonly GUISDK.Helpers.ISelectedItemProvider _selectedItemProvider;
        private readonly CommonConfig _config;
        /// <summary>
        /// Fixed for the builder's lifetime; it decides which of the two tree shapes CreateTree
        /// returns.
        /// </summary>
        private readonly bool _isReadOnly;

        #endregion

        #region Constructors

        public GridTypesTreeBuilder(GUISDK.Helpers.ISelectedItemProvider selectedItemProvider, CommonConfig config, bool isReadOnly)
        {
            _selectedItemProvider = selectedItemProvider;
            _config = config;
            _isReadOnly = isReadOnly;
        }

        #endregion

        #region Methods

        public List<SimpleTreeItem> CreateTree()
        {
            Guid currentGroupId = _selectedItemProvider.Id;
            if (_isReadOnly)
                return CreateReadOnlyTree(currentGroupId);
            else
                return CreateEditableTree(currentGroupId);
        }

        private List<SimpleTreeItem> CreateEditableTree(Guid currentGroupId)
        {
            var retItem = new List<SimpleTreeItem>();

            // Root item with no icon and no parent. Every grid type becomes its child, so
            // SaveChanges reads through it to the leaves rather than using its own check state.
            var allGridItem = new GridTypesTreeItem(false, true, null,
                Localization.Strings.Configurator.PermissionsEditor.Allgrids,
                GridTypes.Grid1x1, true);
            retItem.Add(allGridItem);

            var group = _config.GetGroupById(currentGroupId);
            // An unknown group yields an empty list, not the root item already built above.
            if (group == null)
            {
                return new List<SimpleTreeItem>();
            }

            var currentGridTypes = group.GridTypesAllowed;
            var sortedGridTypes = GridTypesHelper.SortedGridTypes;
            var blockedGridTypes = GridTypesHelper.GridTypesLocked;
            // Children follow the order of SortedGridTypes. Types found in GridTypesLocked get
            // false as the second constructor argument, and all other types get true.
            foreach (var gridType in sortedGridTypes)
            {
                var isLocked = blockedGridTypes.Contains(gridType);
                // The icon template is looked up by the enum value's description text, and the
                // short description becomes the item's label.
                var icon = GUISDK.Themes.PathIconDictionary.GetTemplateByName(GUISDK.Helpers.EnumExtensions.GetDescription(gridType));
                var description = GridTypesHelper.TypeDescriptionShort(gridType);

                var item = new GridTypesTreeItem(false, !isLocked, icon, description, allGridItem, gridType, false);
                allGridItem.Items.Add(item);
                // Check state mirrors the group's current allowed list; for example, a group
                // allowing only two types gets exactly those two children checked.
                item.IsChecked = currentGridTypes.Contains(gridType);
            }

            return retItem;
        }

        /// <summary>
        /// Flat list with no root item: each grid type is a top-level item with no parent, built
        /// with true in the first two constructor arguments.
        /// </summary>
        private List<SimpleTreeItem> CreateReadOnlyTree(Guid currentGroupId)
        {
            var retItems = new List<SimpleTreeItem>();
            var group = _config.GetGroupById(currentGroupId);
            if (group == null)
                return retItems;
            

            var currentGridTypes = group.GridTypesAllowed;
            var sortedGridTypes = GridTypesHelper.SortedGridTypes;

            foreach (var gridType in sortedGridTypes)
            {
                var icon = GUISDK.Themes.PathIconDictionary.GetTemplateByName(GUISDK.Helpers.EnumExtensions.GetDescription(gridType));
                var description = GridTypesHelper.TypeDescriptionShort(gridType);
                var item = new GridTypesTreeItem(true, true, icon, description, null, gridType, false);
                retItems.Add(item);
                item.IsChecked = currentGridTypes.Contains(gridType);
            }
            return retItems;
        }

        /// <summary>
        /// Rebuilds GridTypesAllowed from scratch: the items passed in and their children are read,
        /// and only leaf items that are GridTypesTreeItem with IsChecked true are kept.
        /// </summary>
        public void SaveChanges(List<SimpleTreeItem> items)
        {
            Guid currentGroupId = _selectedItemProvider.Id;

            var group = _config.GetGroupById(currentGroupId);
            
            // The list is cleared before collecting, so any type not found checked in the passed
            // items is removed from the group.
            group.GridTypesAllowed.Clear();
            var checkedGridTypes = new List<GridTypes>();
            CollectCheckedGridTypes(items, checkedGridTypes);
            foreach (var gridType in checkedGridTypes)
                group.GridTypesAllowed.Add(gridType);
        }

        /// <summary>
        /// Depth-first walk. An item with children contributes only through its children, never
        /// through its own check state, while a leaf adds its GridType when IsChecked is true, with
        /// null counting as unchecked. Items that aren't GridTypesTreeItem are skipped along with
        /// their subtrees. Example: a root whose children are A checked, B unchecked and A checked
        /// again yields [A].
        /// </summary>
        private static void CollectCheckedGridTypes(IEnumerable<SimpleTreeItem> items, List<GridTypes> result)
        {
            foreach (SimpleTreeItem simpleTreeItem in items)
            {
                var treeItem = simpleTreeItem as GridTypesTreeItem;
                if (treeItem == null)
                    continue;
                // Items is cast to SimpleTreeItem so the recursion can take it; a null or empty
                // Items makes the item a leaf.
                var children = treeItem.Items == null ? null : treeItem.Items.Cast<SimpleTreeItem>().ToList();
                if (children != null && children.Count > 0)
                {
                    CollectCheckedGridTypes(children, result);
                    continue;
                }
                // The Contains check keeps each grid type at most once, even if it appears in
                // several leaves.
                if ((treeItem.IsChecked ?? false) && !result.Contains(treeItem.GridType))
                    result.Add(treeItem.GridType);
            }
        }

        #endregion
    }
}
