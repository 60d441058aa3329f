/*
 * Shows one group's system rights read-only. InitializeReadonlyTree looks the group up by id and
 * rebuilds Permissions from a fresh SystemRight tree. It gives the builder the toggle's expand
 * handler, a selection callback and Search. Search opens an editor window for one right; when that
 * window closes, the tree is rebuilt and the same right is selected again. Selection in the tree
 * is relayed to listeners through ElementWasSelect.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Gardalor.Config;
using GUISDK.Helpers;
using Strings = Localization.Strings.Configurator;

namespace Configurator.PermissionsEditor.SystemTree
{
	public class ReadOnlySystemPermissionsTreeVm : BaseViewModel, IExpandedTreeBuilder
	{
		/// <summary>
		/// Replaced on each InitializeReadonlyTree call and read later by Search and its close
		/// handler.
		/// </summary>
		private UserGroup _currentGroup;

		private readonly CommonConfig _config;

		private readonly IDisabledFeaturesInfo _disabledFeaturesInfo;

		public ExpandedToggleButtonVm ExpandedToggleButtonVm
		{
			get
			{
				return NotifyPropertyGet(() => ExpandedToggleButtonVm);
			}
			private set
			{
				NotifyPropertySet(() => ExpandedToggleButtonVm, value);
			}
		}

		public ObservableCollection<ReadOnlySystemPermissionsTreeItem> Permissions { get; }

		public event Action ElementWasSelect;

		public ReadOnlySystemPermissionsTreeVm(IDisabledFeaturesInfo disabledFeaturesInfo, CommonConfig config)
		{
			_config = config;
			_disabledFeaturesInfo = disabledFeaturesInfo;
			ExpandedToggleButtonVm = new ExpandedToggleButtonVm(this);
			Permissions = new ObservableCollection<ReadOnlySystemPermissionsTreeItem>();
		}

		public void InitializeReadonlyTree(Guid currentGroupId)
		{
			_currentGroup = _config.GetGroupById(currentGroupId);
			// Clearing comes before the null check, so an id with no group leaves an empty tree.
			Permissions.Clear();
			if (_currentGroup == null)
			{
				return;
			}
			List<SystemRight> list = SystemTreeBuilder.CreateSystemTree(_disabledFeaturesInfo, _currentGroup);
			SystemRight systemRight = SystemRight.CreateHeaderRight(string.Empty);
			Queue<SystemRight> queue = new Queue<SystemRight>();
			systemRight.Children.AddRange(list);
			queue.Enqueue(systemRight);
			SystemTreeBuilder.BuildReadOnlyTree(queue, _currentGroup, ExpandedToggleButtonVm.TreeItemOnExpandedChanged, Permissions, TreeViewSelectedChanged, Search);
		}

		/// <summary>
		/// Only the top two levels are cleared; deeper nodes keep their IsSelected.
		/// </summary>
		public void ClearSelection()
		{
			foreach (ReadOnlySystemPermissionsTreeItem permission in Permissions)
			{
				permission.IsSelected = false;
				foreach (ReadOnlySystemPermissionsTreeItem item in permission.Items)
				{
					item.IsSelected = false;
				}
			}
		}

		public List<IExpandedTree> GetCurrentPermission()
		{
			return Permissions.Cast<IExpandedTree>().ToList();
		}

		private void TreeViewSelectedChanged()
		{
			this.ElementWasSelect?.Invoke();
		}

		private void Search(object o)
		{
			// Captured by the close handler below, so the handler closes the same window this
			// method opens.
			McStyledWindowCreator systemPermissionsEditorCreator = new McStyledWindowCreator();
			// Any argument that is not a ReadOnlySystemPermissionsTreeItem makes this cast throw.
			ReadOnlySystemPermissionsTreeItem pti = (ReadOnlySystemPermissionsTreeItem)o;
			SystemPermissionsEditorVm systemPermissionsEditorVm = new SystemPermissionsEditorVm(_config, pti.SystemRight, _currentGroup.Id, _disabledFeaturesInfo);
			systemPermissionsEditorVm.Header = string.Format(Strings.PermissionsEditor.RigthOnSystemRigth, pti.Name);
			// The tree is recreated after editing, so the old item objects are stale and the
			// selection is restored by matching the SystemRight's name instead.
			systemPermissionsEditorVm.OnCloseEditor += delegate
			{
				systemPermissionsEditorCreator.CloseWindow();
				InitializeReadonlyTree(_currentGroup.Id);
				SelectItemById(pti.SystemRight);
			};
			systemPermissionsEditorCreator.ShowWindow(systemPermissionsEditorVm);
		}

		/// <summary>
		/// Compares by name, because the rebuilt tree gets new SystemRight objects from a fresh
		/// CreateSystemTree. Only the top two levels are searched.
		/// </summary>
		private void SelectItemById(SystemRight id)
		{
			// The first match wins: a top-level hit breaks out of the loop and a child hit
			// returns. A name shared by two nodes therefore selects only the first one found.
			foreach (ReadOnlySystemPermissionsTreeItem permission in Permissions)
			{
				if (permission.SystemRight.Name == id.Name)
				{
					permission.IsSelected = true;
					break;
				}
				foreach (ReadOnlySystemPermissionsTreeItem item in permission.Items)
				{
					if (item.SystemRight.Name == id.Name)
					{
						item.IsSelected = true;
						return;
					}
				}
			}
		}
	}
}
