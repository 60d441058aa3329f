/*
 * Builds and saves the tree of security maps a user group may use, reading the group id from the
 * selected-item provider on each call. The read-only tree is a flat list of map nodes checked by
 * the config, and it is empty when the id names no group. The editable tree puts every map under
 * one header node. UpdateEditableTree refreshes check marks from the config, and SaveChanges
 * forbids every map for the group before allowing only the checked map nodes it is given.
 */
using System;
using System.Collections.Generic;
using Gardalor.Config;
using Gardalor.GUI;
using Configurator.PermissionsEditor.SecMaps;
using GUISDK.Helpers;
using GUISDK.Themes;

namespace Configurator.PermissionsEditor
{
	public class SecMapsTreeBuilder : ITreeBuilder
	{
		private readonly ISelectedItemProvider _selectedItemProvider;
		private readonly CommonConfig _config;
		private readonly bool _isReadOnly;

		public SecMapsTreeBuilder(
			ISelectedItemProvider selectedItemProvider,
			CommonConfig config,
			bool isReadOnly)
		{
			_selectedItemProvider = selectedItemProvider;
			_config = config;
			_isReadOnly = isReadOnly;
		}

		public List<SimpleTreeItem> CreateTree()
		{
			var currentGroupId = _selectedItemProvider.Id;

			return _isReadOnly ? CreateReadOnlyTree(currentGroupId) : CreateEditableTree(currentGroupId);
		}

		public void UpdateEditableTree(ICollection<SimpleTreeItem> items)
		{
			var currentGroupId = _selectedItemProvider.Id;

			foreach (var item in items)
			{
				// The header has a null map; the maps nested under it are updated instead.
				if (item is SecMapTreeItem headerItem && headerItem.SecMap == null)
				{
					foreach (var child in headerItem.Items)
					{
						if (child is SecMapTreeItem childItem)
							childItem.IsChecked = _config.UserGroupHasSecMap(currentGroupId, childItem.SecMap);
					}
					continue;
				}

				// An item that is not a SecMapTreeItem gets a null map here, which is passed on to
				// UserGroupHasSecMap as it is.
				var secMap = (item as SecMapTreeItem)?.SecMap;

				var isSecMapAllowed = _config.UserGroupHasSecMap(currentGroupId, secMap);

				item.IsChecked = isSecMapAllowed;
			}
		}

		private List<SimpleTreeItem> CreateEditableTree(Guid currentGroupId)
		{
			List<SimpleTreeItem> tree = new List<SimpleTreeItem>();
			// The header is built without a map; UpdateEditableTree recognises it by that null
			// SecMap.
			var headerItem = new SecMapTreeItem(false,
				true,
				null,
				Localization.Strings.Configurator.PermissionsEditor.AllSecmaps,
				null,
				true
			);
			tree.Add(headerItem);

			foreach (var secMap in _config.SecMaps)
			{
				var isSecMapAllowed = _config.UserGroupHasSecMap(currentGroupId, secMap);
				// The icon template is looked up by the text of the map's grid type value.
				var icon = PathIconDictionary.GetTemplateByName(secMap.GridType.ToString());

				SecMapTreeItem item = new SecMapTreeItem(
					false,
					true,
					icon,
					secMap.Name,
					headerItem,
					secMap,
					false
				);
				headerItem.Items.Add(item);
				item.IsChecked = isSecMapAllowed;
			}

			return tree;
		}

		private List<SimpleTreeItem> CreateReadOnlyTree(Guid currentGroupId)
		{

			List<SimpleTreeItem> tree = new List<SimpleTreeItem>();
			// When the id names no group, the result is an empty tree rather than nodes with every
			// map unchecked.
			if (_config.GetGroupById(currentGroupId) == null)
				return tree;


			foreach (var secMap in _config.SecMaps)
			{
				var isSecMapAllowed = _config.UserGroupHasSecMap(currentGroupId, secMap);
				var icon = PathIconDictionary.GetTemplateByName(secMap.GridType.ToString());

				var item = new SecMapTreeItem(
					true,
					true,
					icon,
					secMap.Name,
					null,
					secMap,
					false
				);

				tree.Add(item);
				item.IsChecked = isSecMapAllowed;
			}
			return tree;
		}

		/// <summary>
		/// Resets and then reapplies, so an empty list leaves the group with no maps allowed. Items
		/// whose IsChecked is false or null, and items that are not SecMapTreeItem, are skipped.
		/// </summary>
		public void SaveChanges(List<SimpleTreeItem> checkedItems)
		{
			var currentGroupId = _selectedItemProvider.Id;

			foreach (var secMap in _config.SecMaps)
			{
				_config.ForbidSecMap(currentGroupId, secMap);
			}

			foreach (var checkedItem in checkedItems)
			{
				if (checkedItem.IsChecked == true)
				{
					if (checkedItem is SecMapTreeItem item)
					{
						_config.AllowSecMap(currentGroupId, item.SecMap);
					}
				}
			}
		}
	}
}
