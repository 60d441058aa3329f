/*
 * Builds a two-level tree of user groups with their users below, relays item selection, edit and
 * copy requests as events, and chooses the initial selection. BuildTree makes one node per group
 * and attaches each user to the group node with a matching id. It sorts each group's users by name
 * and selects the node whose id equals selectedId, or the first group when that id is empty.
 * External users are left out when the Active Directory feature is disabled.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Gardalor.ActiveDirectory;
using Gardalor.Config;
using GUISDK.Helpers;

namespace Configurator.PermissionsEditor.UsersAndGroups
{
	public class ReadOnlyUsersAndGroupsTreeVm : BaseViewModel
	{
		private readonly IDisabledFeaturesInfo _disabledFeaturesInfo;

		public event Action<ReadOnlyUsersAndGroupsTreeItem> SelectionChanged;

		public event Action<ReadOnlyUsersAndGroupsTreeItem> ItemOnEditindStarted;

		public event Action<ReadOnlyUsersAndGroupsTreeItem> GroupOnCopyingStarted;

		public ObservableCollection<ReadOnlyUsersAndGroupsTreeItem> GroupsList { get; }

		public ReadOnlyUsersAndGroupsTreeVm(IDisabledFeaturesInfo disabledFeaturesInfo)
		{
			_disabledFeaturesInfo = disabledFeaturesInfo;
			GroupsList = new ObservableCollection<ReadOnlyUsersAndGroupsTreeItem>();
		}

		public void BuildTree(List<UserGroup> sortedGroups, Guid selectedId, List<User> users)
		{
			GroupsList.Clear();
			ReadOnlyUsersAndGroupsTreeItem readOnlyUsersAndGroupsTreeItem;
			foreach (UserGroup sortedGroup in sortedGroups)
			{
				ReadOnlyUsersAndGroupsTreeItem readOnlyUsersAndGroupsTreeItem2 = new ReadOnlyUsersAndGroupsTreeItem(sortedGroup.Name, sortedGroup.Id, sortedGroup.Comment, Edit, Copy, _disabledFeaturesInfo, false, true, false)
				{
					Group = sortedGroup
				};
				readOnlyUsersAndGroupsTreeItem2.ItemWasSelected += ItemWasSelected;
				GroupsList.Add(readOnlyUsersAndGroupsTreeItem2);
				readOnlyUsersAndGroupsTreeItem2.IsExpanded = true;
				if (selectedId == readOnlyUsersAndGroupsTreeItem2.Id)
				{
					readOnlyUsersAndGroupsTreeItem2.IsSelected = true;
				}
			}
			// A user whose group id matches no group node is added nowhere.
			foreach (User user in users)
			{
				if (!SkipActiveDirectoryUserWhenFeatureDisabled(user))
				{
					foreach (ReadOnlyUsersAndGroupsTreeItem groups in GroupsList)
					{
						if (!(groups.Id != user.Group.Id))
						{
							// A user shows as blocked only while the blocked feature is enabled.
							bool isBlocked = user.IsBlocked && !_disabledFeaturesInfo.IsBlockedFeatureDisabled();
							string name = user.Name;
							// External Active Directory users are shown by their full name; all
							// others by Name.
							if (user.IsExternal && user is ActiveDirectoryUser activeDirectoryUser)
							{
								name = activeDirectoryUser.FullUserName;
							}
							ReadOnlyUsersAndGroupsTreeItem readOnlyUsersAndGroupsTreeItem3 = new ReadOnlyUsersAndGroupsTreeItem(name, user.Id, user.Comment, Edit, Copy, _disabledFeaturesInfo, !user.IsExternal, false, isBlocked)
							{
								CreationDate = user.CreationDateUtcInCurrentCulture,
								Group = user.Group
							};
							readOnlyUsersAndGroupsTreeItem3.ItemWasSelected += ItemWasSelected;
							groups.Items.Add(readOnlyUsersAndGroupsTreeItem3);
							if (selectedId == readOnlyUsersAndGroupsTreeItem3.Id)
							{
								readOnlyUsersAndGroupsTreeItem3.IsSelected = true;
							}
						}
					}
				}
			}
			foreach (ReadOnlyUsersAndGroupsTreeItem groups2 in GroupsList)
			{
				// Items is cleared and refilled in sorted order rather than replaced, so the
				// existing ObservableCollection instance is kept.
				List<ReadOnlyUsersAndGroupsTreeItem> list = (from g in groups2.Items
					orderby g.Name
					select g).ToList();
				groups2.Items.Clear();
				foreach (var item in list)
				{
					groups2.Items.Add(item);
				}
			}
			// Example: with Guid.Empty the first group is selected, while a non-empty id that
			// matches no node leaves nothing selected.
			if (selectedId != Guid.Empty)
			{
				return;
			}
			readOnlyUsersAndGroupsTreeItem = GroupsList.FirstOrDefault();
			if (readOnlyUsersAndGroupsTreeItem != null)
			{
				readOnlyUsersAndGroupsTreeItem.IsSelected = true;
			}
		}

		public void SelectGroup(Guid id)
		{
			// Groups are searched first, then the users within each group. The first match is
			// selected, and an unknown id changes nothing.
			ReadOnlyUsersAndGroupsTreeItem readOnlyUsersAndGroupsTreeItem = GroupsList.FirstOrDefault((ReadOnlyUsersAndGroupsTreeItem a) => a.Id == id);
			if (readOnlyUsersAndGroupsTreeItem != null)
			{
				readOnlyUsersAndGroupsTreeItem.IsSelected = true;
				return;
			}
			foreach (ReadOnlyUsersAndGroupsTreeItem groups in GroupsList)
			{
				foreach (ReadOnlyUsersAndGroupsTreeItem item in groups.Items)
				{
					if (item.Id == id)
					{
						item.IsSelected = true;
						return;
					}
				}
			}
		}

		private void ItemWasSelected(ReadOnlyUsersAndGroupsTreeItem readOnlyUsersAndGroupsTreeItem)
		{
			this.SelectionChanged?.Invoke(readOnlyUsersAndGroupsTreeItem);
		}

		private void Edit(object item)
		{
			// Arguments of any other type are ignored.
			if (item is ReadOnlyUsersAndGroupsTreeItem obj)
			{
				this.ItemOnEditindStarted?.Invoke(obj);
			}
		}

		private void Copy(object item)
		{
			if (item is ReadOnlyUsersAndGroupsTreeItem obj)
			{
				this.GroupOnCopyingStarted?.Invoke(obj);
			}
		}

		/// <summary>
		/// True for external users, but only while the Active Directory feature is disabled.
		/// </summary>
		private bool SkipActiveDirectoryUserWhenFeatureDisabled(User user)
		{
			return user.IsExternal && _disabledFeaturesInfo.IsActiveDirectoryFeatureDisabled();
		}
	}
}
