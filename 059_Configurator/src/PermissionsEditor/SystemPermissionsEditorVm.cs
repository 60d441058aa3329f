/*
 * Lets the user set one system right for every user group through a checkbox tree. BuildTree adds
 * an all-groups root with one child per group, ordered by name, and seeds each child from
 * GetRightValue. ApplyChanges reads the children back and writes a yes or no for every configured
 * group through SaveRightAction. Both the apply command and OK call it, and only the command
 * raises OnCloseEditor.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows.Input;
using System.Linq;
using System.Threading.Tasks;
using Gardalor.Config;
using Gardalor.GUI;
using GUISDK.GuiEngine;
using GUISDK.Helpers;

namespace Configurator.TabPermissions
{
	/// <summary>
	/// Editor for one system-wide right across all user groups, laid out as an "all groups" root
	/// with one child per group. OK applies as ApplyChangesCommand does.
	/// </summary>
	[View(typeof(SystemPermissionsEditor))]
	internal class SystemPermissionsEditorVm : ViewModelWithOkCancelOptions
	{
		public string Header
		{
			get => NotifyPropertyGet(() => Header);
			set => NotifyPropertySet(() => Header, value);
		}

		public ICommand ApplyChangesCommand { get; }

		public ObservableCollection<SystemPermissionsEditorTreeItemVm> GroupsList { get; }

		public event Action OnCloseEditor;

		public RelayCommand CloseEditor
			=> new RelayCommand(o => OnCloseEditor?.Invoke());


		readonly CommonConfig _config;
		readonly SystemTree.SystemRight _systemRightId;
		readonly IDisabledFeaturesInfo _disabledFeaturesInfo;

		public SystemPermissionsEditorVm(CommonConfig config, SystemTree.SystemRight systemRightId, Guid selectedGroupId, IDisabledFeaturesInfo disabledFeaturesInfo, string title)
			: base(title)
		{
			_config = config;
			_systemRightId = systemRightId;
            _disabledFeaturesInfo = disabledFeaturesInfo;
			GroupsList = new ObservableCollection<SystemPermissionsEditorTreeItemVm>();
			BuildTree(config, systemRightId, selectedGroupId);
			ApplyChangesCommand = new RelayCommand(Apply);
		}

		/// <summary>
		/// Any group whose child is not checked true is saved as lacking the right, whether its box
		/// is false, mixed (null) or it has no child in the tree.
		/// </summary>
		void ApplyChanges()
		{
			var checkedForPermissionGroupIds = GetCheckedForPermissionGroupIds();

			foreach (UserGroup group in _config.UserGroups)
			{
				bool hasRight = checkedForPermissionGroupIds.Contains(group.Id);
				_systemRightId.SaveRightAction(hasRight, group);
			}
		}

		void BuildTree(CommonConfig config, SystemTree.SystemRight systemPermissionId, Guid selectedGroupId)
		{
			GroupsList.Clear();
			var splitButtonVm = new SystemPermissionsEditorTreeItemVm(
                Localization.Strings.Configurator.PermissionsEditor.AllGroups,
				Guid.Empty,
				null,
				true,
				false)
			{
				IsExpanded = true
			};
			GroupsList.Add(splitButtonVm);
			foreach (UserGroup group in config.UserGroups.OrderBy(g => g.Name).ToList())
			{
				bool isCurrent = group.Id == selectedGroupId;
                // Admin groups are locked against change unless IsEssential() returns true.
                bool allowedToChangePermissions = _disabledFeaturesInfo.IsEssential() || !group.IsAdmin;
				var item = new SystemPermissionsEditorTreeItemVm(group.Name, group.Id, splitButtonVm, false, isCurrent, allowedToChangePermissions);
				splitButtonVm.Items.Add(item);
				item.IsChecked = systemPermissionId.GetRightValue(group);
			}
		}

		/// <summary>
		/// Returns the ids of root children whose IsChecked is exactly true. With no root it
		/// returns an empty list, so every group would then be saved without the right.
		/// </summary>
		List<Guid> GetCheckedForPermissionGroupIds()
		{
			var topVsOw = GroupsList.FirstOrDefault();
			if (topVsOw == null)
				return new List<Guid>();
			return
				topVsOw.Items.Where(
						treeItemGroupsAndUserse => treeItemGroupsAndUserse.IsChecked != null && (bool)treeItemGroupsAndUserse.IsChecked)
					.Select(treeItemGroupsAndUserse => treeItemGroupsAndUserse.Id)
					.ToList();
		}

        void Apply(object sender)
		{
			ApplyChanges();
			OnCloseEditor?.Invoke();
		}

		/// <summary>
		/// Applies and returns true; unlike Apply, it does not raise OnCloseEditor.
		/// </summary>
		protected override Task<bool> TryProcessOkAsync()
		{
			ApplyChanges();
			return Task.FromResult(true);
		}
	}
}
