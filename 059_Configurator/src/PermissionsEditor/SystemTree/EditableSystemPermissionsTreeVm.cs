/*
 * Edits the system rights of one user group. Reinitialize builds a SystemRight tree for the group
 * under a named header nested in an unnamed root, and SystemTreeBuilder turns it into
 * EditableSystemPermissionsTreeItem nodes in Permissions. SaveChanges walks every node
 * breadth-first and writes each check state back to the group through the rights' SaveRightAction
 * delegates.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Gardalor.Config;
using GUISDK.Helpers;
using Strings = Localization.Strings.Configurator;

namespace Configurator.PermissionsEditor.SystemTree
{
	public class EditableSystemPermissionsTreeVm : BaseViewModel, Gardalor.GUI.IStage, IExpandedTreeBuilder
	{
		private readonly UserGroup _currentGroup;

		private readonly IDisabledFeaturesInfo _disabledFeaturesInfo;

		public bool IsStageChecked
		{
			get
			{
				return NotifyPropertyGet(() => IsStageChecked);
			}
			set
			{
				NotifyPropertySet(() => IsStageChecked, value);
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

		public ObservableCollection<EditableSystemPermissionsTreeItem> Permissions
		{
			get
			{
				return NotifyPropertyGet(() => Permissions);
			}
			private set
			{
				NotifyPropertySet(() => Permissions, value);
			}
		}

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

		public EditableSystemPermissionsTreeVm(UserGroup currentGroup, IDisabledFeaturesInfo disabledFeaturesInfo)
		{
			Name = Strings.PermissionsEditor.SystemRigths1;
			Permissions = new ObservableCollection<EditableSystemPermissionsTreeItem>();
			_currentGroup = currentGroup;
			_disabledFeaturesInfo = disabledFeaturesInfo;
			// With a null group nothing is built, and Permissions stays empty.
			if (currentGroup != null)
			{
				Reinitialize();
			}
		}

		public List<IExpandedTree> GetCurrentPermission()
		{
			return Permissions.Cast<IExpandedTree>().ToList();
		}

		public void SaveChanges()
		{
			Queue<EditableSystemPermissionsTreeItem> queue = new Queue<EditableSystemPermissionsTreeItem>();
			foreach (EditableSystemPermissionsTreeItem item in Permissions)
			{
				queue.Enqueue(item);
			}
			while (queue.Count > 0)
			{
				EditableSystemPermissionsTreeItem editableSystemPermissionsTreeItem = queue.Dequeue();
				// Only a fully checked node saves true. False and null (mixed) both save false for
				// that node, and its children are still visited and saved on their own states.
				if (editableSystemPermissionsTreeItem.IsChecked.HasValue)
				{
					if (editableSystemPermissionsTreeItem.IsChecked.Value)
					{
						// Every option is saved false first and the SelectedItem is saved true
						// last, so the chosen option's write comes after the others; with no
						// selection, the options get only false writes.
						if (editableSystemPermissionsTreeItem.ChooseOneItems.Count > 0)
						{
							foreach (SystemPermissionsComboboxItem chooseOneItem in editableSystemPermissionsTreeItem.ChooseOneItems)
							{
								chooseOneItem.SystemRight.SaveRightAction(false, _currentGroup);
							}
							editableSystemPermissionsTreeItem.SelectedItem?.SystemRight.SaveRightAction(true, _currentGroup);
						}
						editableSystemPermissionsTreeItem.SystemRight.SaveRightAction(true, _currentGroup);
					}
					else
					{
						editableSystemPermissionsTreeItem.SystemRight.SaveRightAction(false, _currentGroup);
					}
				}
				else
				{
					editableSystemPermissionsTreeItem.SystemRight.SaveRightAction(false, _currentGroup);
				}
				foreach (EditableSystemPermissionsTreeItem child in editableSystemPermissionsTreeItem.Items)
				{
					queue.Enqueue(child);
				}
			}
		}

		public void Reinitialize()
		{
			// Clearing first lets Reinitialize run again without duplicating nodes.
			Permissions.Clear();
			List<SystemRight> list = SystemTreeBuilder.CreateSystemTree(_disabledFeaturesInfo, _currentGroup);
			SystemRight systemRight = SystemRight.CreateHeaderRight(Strings.PermissionsEditor.AllSystemRigths);
			// The group's rights become children of the named header, which is the only child of
			// this unnamed header that seeds the builder's queue.
			SystemRight systemRight2 = SystemRight.CreateHeaderRight(string.Empty);
			systemRight2.Children.Add(systemRight);
			Queue<SystemRight> queue = new Queue<SystemRight>();
			systemRight.Children.AddRange(list);
			queue.Enqueue(systemRight2);
			// Created before BuildEditableTree because its TreeItemOnExpandedChanged handler is
			// handed to the builder; each rebuild replaces the toggle.
			ExpandedToggleButtonVm = new ExpandedToggleButtonVm(this);
			SystemTreeBuilder.BuildEditableTree(queue, _currentGroup, ExpandedToggleButtonVm.TreeItemOnExpandedChanged, Permissions);
		}
	}
}
