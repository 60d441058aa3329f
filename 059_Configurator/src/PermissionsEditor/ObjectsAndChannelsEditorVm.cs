using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Gardalor.Config;
using Gardalor.GUI;
using Configurator.TabCameras;
using GUISDK.Helpers;

namespace Configurator.TabPermissions
{
	/// <summary>
	/// Editor for the cameras' realtime, archive and configure rights across all user groups.
	/// Nothing is written to the config until Apply, unless every change is to be applied at once.
	/// </summary>
	internal class GroupsPermissionsToOneChannelEditorVm : BaseViewModel
	{
		public event Action OnCloseEditor;

		readonly IPermissionsToOneChannelSettings _permissionsToOneChannelSettings;
		readonly DisabledFeaturesInfo _disabledFeaturesInfo;

		/// <summary>
		/// A new command is built on every get, so bindings receive separate instances.
		/// </summary>
		public RelayCommand CloseEditor
			=> new RelayCommand(o => OnCloseEditor?.Invoke());

		public RelayCommand ApplyChangesCommand
			=> new RelayCommand(o =>
			{
				ApplyChanges();
				OnCloseEditor?.Invoke();
			});
		
		public ObservableCollection<UserGroupItemVm> GroupsTreeVm { get; }

		public string Header
		{
			get => NotifyPropertyGet(() => Header);
			set => NotifyPropertySet(() => Header, value);
		}

		public bool ShowHeader { get; set; } = true;

		public GroupsPermissionsToOneChannelEditorVm(Guid selectedGroupId, DisabledFeaturesInfo disabledFeaturesInfo, IPermissionsToOneChannelSettings permissionsToOneChannelSettings,
			bool applyChangesImmidiate, string title, BasicCameraSettingsVm basicCameraSettingsVm)
		{
			_permissionsToOneChannelSettings = permissionsToOneChannelSettings;
            _disabledFeaturesInfo = disabledFeaturesInfo;
			Header = title;
            GroupsTreeVm = new ObservableCollection<UserGroupItemVm>();
            BuildTree(selectedGroupId);
			if (!applyChangesImmidiate)
				return;
			// Subscribed after building, so only the user's changes are written.
			foreach (UserGroupItemVm item in GroupsTreeVm[0].Items)
				item.PropertyChanged += (sender, args) => _permissionsToOneChannelSettings.SaveChanges(item);
		}

		/// <summary>
		/// The root "all groups" node is always the first and only top item, and every group sits
		/// directly under it, sorted by name.
		/// </summary>
		void BuildTree(Guid selectedGroupId)
		{
			GroupsTreeVm.Clear();
			var topItem = new UserGroupItemVm(
                Localization.Strings.Configurator.PermissionsEditor.AllGroups,
                Guid.Empty,
				null,
				true,
				false)
			{
				IsExpanded = true,
				IsConfigureEnabled = true,
				IsConfigureVisible = !_disabledFeaturesInfo.IsEssential()
			};
			GroupsTreeVm.Add(topItem);
			foreach (UserGroup group in _permissionsToOneChannelSettings.GetSortedUserGroups())
			{
				bool? isRt = _permissionsToOneChannelSettings.IsGrantedRtForGroup(group);
				bool? isQuiet = _permissionsToOneChannelSettings.IsGrantedArchiveForGroup(group);
				bool? isConfigure = _permissionsToOneChannelSettings.IsGrantedConfigureForGroup(group);
				bool isCurrent = group.Id == selectedGroupId;
                // Administrator groups are locked, except in the basic edition where every group
                // can be edited.
                bool allowedToChangePermissions = _disabledFeaturesInfo.IsEssential() || !group.IsAdmin;

				var item = new UserGroupItemVm(group.Name, group.Id, topItem, false, isCurrent, allowedToChangePermissions)
				{
					IsConfigureEnabled = group.IsJuniorAdmin,
					IsConfigureVisible = !_disabledFeaturesInfo.IsEssential()
				};
				// The child is added before its flags are set. Each set then updates the root, so
				// the root ends in its true mixed or uniform state.
				topItem.Items.Add(item);
				item.IsRealTimeChecked = isRt;
				item.IsArchiveTimeChecked = isQuiet;
				item.IsConfigureChecked = isConfigure;
			}
		}

        /// <summary>
        /// Every group is written, checked or not, so a cleared box withdraws the right; a mixed
        /// (null) value is left as it is.
        /// </summary>
        public void ApplyChanges()
		{
			_permissionsToOneChannelSettings.SaveChanges(GroupsTreeVm.First().Items.ToList());
		}
	}
}
