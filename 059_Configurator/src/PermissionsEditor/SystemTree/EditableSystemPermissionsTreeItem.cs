/*
 * Models one tri-state checkbox node of an editable permissions tree. Checking or unchecking a
 * node pushes the value to every descendant. The parent then re-derives its own state from its
 * whole subtree, and this climbs to the root, so a parent shows true, false or null for mixed. A
 * node with ChooseOneItems keeps SelectedItem in step with its check state, and the expansion
 * helpers recurse through Items.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Gardalor.Config;
using GUISDK.Helpers;

namespace Configurator.PermissionsEditor.SystemTree
{
	public class EditableSystemPermissionsTreeItem : BaseViewModel, IExpandedTree
	{
		/// <summary>
		/// Set while this class assigns IsChecked itself, so the setter stores the value without
		/// calling SetIsChecked and restarting propagation part way through.
		/// </summary>
		private bool _disableSetIsChecked;

		private readonly EditableSystemPermissionsTreeItem _parent;

		private readonly bool _needUpdateParent;

		public bool? IsChecked
		{
			get
			{
				return NotifyPropertyGet(() => IsChecked);
			}
			set
			{
				if (IsChecked == value)
				{
					return;
				}
				bool? value2 = value;
				NotifyPropertySet(() => IsChecked, value2);
				if (!_disableSetIsChecked)
				{
					// needCurUpdate is false because the value was stored just above; the call
					// only spreads it to the children and then has the parent re-derive its state.
					SetIsChecked(value2, updateChildren: true, needCurUpdate: false, updateParent: _needUpdateParent);
				}
				if (ChooseOneItems.Count <= 0)
				{
					return;
				}
				// Only true keeps an option or picks one, defaulting to the first; false and null
				// both clear SelectedItem.
				if (value2.HasValue && value2.Value)
				{
					if (SelectedItem == null)
					{
						SelectedItem = ChooseOneItems.First();
					}
				}
				else
				{
					SelectedItem = null;
				}
			}
		}

		public bool IsExpanded
		{
			get
			{
				return NotifyPropertyGet(() => IsExpanded);
			}
			set
			{
				NotifyPropertySet(() => IsExpanded, value);
				this.ExpandedChanged?.Invoke();
			}
		}

		public bool IsSelected
		{
			get
			{
				return NotifyPropertyGet(() => IsSelected);
			}
			set
			{
				// SelectedChanged fires only on a change from false to true, not when true is set
				// again or when the selection is cleared.
				bool becomesSelected = !IsSelected && value;
				NotifyPropertySet(() => IsSelected, value);
				if (becomesSelected)
				{
					SelectedChanged?.Invoke();
				}
			}
		}

		public bool IsHeader
		{
			get
			{
				return NotifyPropertyGet(() => IsHeader);
			}
			set
			{
				NotifyPropertySet(() => IsHeader, value);
			}
		}

		public string Name
		{
			get
			{
				return NotifyPropertyGet(() => Name);
			}
			private set
			{
				NotifyPropertySet(() => Name, value);
			}
		}

		public ObservableCollection<EditableSystemPermissionsTreeItem> Items
		{
			get
			{
				return NotifyPropertyGet(() => Items);
			}
			private set
			{
				NotifyPropertySet(() => Items, value);
			}
		}

		public ObservableCollection<SystemPermissionsComboboxItem> ChooseOneItems
		{
			get
			{
				return NotifyPropertyGet(() => ChooseOneItems);
			}
			private set
			{
				NotifyPropertySet(() => ChooseOneItems, value);
			}
		}

		public SystemPermissionsComboboxItem SelectedItem
		{
			get
			{
				return NotifyPropertyGet(() => SelectedItem);
			}
			set
			{
				NotifyPropertySet(() => SelectedItem, value);
			}
		}

		public SystemRight SystemRight { get; }

		public event Action ExpandedChanged;

		public event Action SelectedChanged;

		public void ExpandAll(bool isExpanded)
		{
			IsExpanded = isExpanded;
			Items.ToList().ForEach(delegate(EditableSystemPermissionsTreeItem c)
			{
				c.ExpandAll(isExpanded);
			});
		}

		public bool AreAllExpanded()
		{
			// A collapsed leaf counts as expanded, and the loop stops asking once one child
			// subtree returns false.
			if (!IsExpanded && Items.Count > 0)
			{
				return false;
			}
			bool areExpanded = true;
			Items.ToList().ForEach(delegate(EditableSystemPermissionsTreeItem a)
			{
				if (areExpanded)
				{
					areExpanded = a.AreAllExpanded();
				}
			});
			return areExpanded;
		}

		public bool AreAllCollapsed()
		{
			if (IsExpanded && Items.Count > 0)
			{
				return false;
			}
			bool areCollapsed = true;
			Items.ToList().ForEach(delegate(EditableSystemPermissionsTreeItem c)
			{
				if (areCollapsed)
				{
					areCollapsed = c.AreAllCollapsed();
				}
			});
			return areCollapsed;
		}

		public EditableSystemPermissionsTreeItem(string name, SystemRight systemRight, EditableSystemPermissionsTreeItem parent, bool isHeader)
		{
			Name = name;
			SystemRight = systemRight;
			_parent = parent;
			_needUpdateParent = true;
			IsHeader = isHeader;
			Items = new ObservableCollection<EditableSystemPermissionsTreeItem>();
			ChooseOneItems = new ObservableCollection<SystemPermissionsComboboxItem>();
		}

		/// <summary>
		/// Each child gets the defaults (set itself, recurse, no parent update). The whole subtree
		/// is set top down, and only the node that started the change asks its parent to re-derive.
		/// </summary>
		private void SetIsChecked(bool? value, bool updateChildren = true, bool needCurUpdate = true, bool updateParent = false)
		{
			if (needCurUpdate)
			{
				_disableSetIsChecked = true;
				// A node under an unchecked parent is forced to false whatever value arrives.
				if (_parent != null && _parent.IsChecked == false)
				{
					IsChecked = false;
				}
				else
				{
					IsChecked = value;
				}
				_disableSetIsChecked = false;
			}
			// A null (mixed) value is never pushed down, so the children keep their own states.
			if (updateChildren && value.HasValue)
			{
				Items.ToList().ForEach(delegate(EditableSystemPermissionsTreeItem c)
				{
					c.SetIsChecked(value);
				});
			}
			if (updateParent)
			{
				_parent?.VerifyCheckedState();
			}
		}

		/// <summary>
		/// Walks every descendant breadth-first, not only the direct children, and returns their
		/// shared value, or null as soon as two differ. Example: children true and true with a
		/// false grandchild give null, and a node with no children gives null.
		/// </summary>
		private bool? GetState()
		{
			bool? result = null;
			int visitedCount = 0;
			Queue<EditableSystemPermissionsTreeItem> queue = new Queue<EditableSystemPermissionsTreeItem>();
			foreach (EditableSystemPermissionsTreeItem child in Items)
			{
				queue.Enqueue(child);
			}
			while (queue.Count > 0)
			{
				EditableSystemPermissionsTreeItem editableSystemPermissionsTreeItem = queue.Dequeue();
				bool? isChecked = editableSystemPermissionsTreeItem.IsChecked;
				if (visitedCount == 0)
				{
					result = isChecked;
					visitedCount++;
				}
				else if (result != isChecked)
				{
					result = null;
					break;
				}
				foreach (EditableSystemPermissionsTreeItem item in editableSystemPermissionsTreeItem.Items)
				{
					queue.Enqueue(item);
				}
			}
			return result;
		}

		/// <summary>
		/// Stores the derived state with propagation suppressed, then calls SetIsChecked only to
		/// move upward, so each ancestor re-derives in turn up to the root.
		/// </summary>
		private void VerifyCheckedState()
		{
			bool? state = GetState();
			_disableSetIsChecked = true;
			IsChecked = state;
			_disableSetIsChecked = false;
			SetIsChecked(state, updateChildren: false, needCurUpdate: false, updateParent: true);
		}
	}
}
