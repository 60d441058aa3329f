using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Gardalor.Base.Client;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.GUI.Config;
using GUISDK.Helpers;

namespace Configurator.PermissionsEditor
{
	/// <summary>
	/// Editor for one camera's realtime, archive and configure rights across all user groups.
	/// Nothing is written to the config until Apply.
	/// </summary>
	public class ObjectsAndChannelsEditorVm : BaseViewModel
	{
		public event Action OnCloseEditor;

		readonly CommonConfig _config;
		readonly Guid _cameraId;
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
		
		public ObservableCollection<ObjectsAndChannelsEditorTreeVm> GroupsTreeVm { get; }

		public string Header
		{
			get => NotifyPropertyGet(() => Header);
			set => NotifyPropertySet(() => Header, value);
		}

		public ObjectsAndChannelsEditorVm(CommonConfig config, Guid cameraId, Guid selectedGroupId, DisabledFeaturesInfo disabledFeaturesInfo)
		{
			_config = config;
			_cameraId = cameraId;
            _disabledFeaturesInfo = disabledFeaturesInfo;
            GroupsTreeVm = new ObservableCollection<ObjectsAndChannelsEditorTreeVm>();
            BuildTree(config, cameraId, selectedGroupId);
		}

		/// <summary>
		/// The root "all groups" node is always the first and only top item, and every group sits
		/// directly under it, sorted by name.
		/// </summary>
		void BuildTree(CommonConfig config, Guid cameraId, Guid selectedGroupId)
		{
			GroupsTreeVm.Clear();
			var topItem = new ObjectsAndChannelsEditorTreeVm(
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
			foreach (UserGroup group in config.UserGroups.OrderBy(g => g.Name).ToList())
			{
				bool isRt = config.IsGrantedRtForGroup(group, cameraId);
				bool isQuiet = config.IsGrantedArchiveForGroup(group, cameraId);
				bool isConfigure = config.IsGrantedConfigureForGroup(group, cameraId);
				bool isCurrent = group.Id == selectedGroupId;
                // Administrator groups are locked, except in the basic edition where every group
                // can be edited.
                bool allowedToChangePermissions = _disabledFeaturesInfo.IsEssential() || !group.IsAdmin;

				var item = new ObjectsAndChannelsEditorTreeVm(group.Name, group.Id, topItem, false, isCurrent, allowedToChangePermissions)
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

		List<Guid> GetCheckedRealTimeGroupIds()
		{
			var topVsOw = GroupsTreeVm.FirstOrDefault();
			if (topVsOw == null)
				return new List<Guid>();
			// A null (mixed) value counts as not granted. Only explicit true is collected.
			return
				topVsOw.Items.Where(
						treeItemGroupsAndUserse => treeItemGroupsAndUserse.IsRealTimeChecked != null &&	(bool) treeItemGroupsAndUserse.IsRealTimeChecked)
					.Select(treeItemGroupsAndUserse => treeItemGroupsAndUserse.Id)
					.ToList();
		}

		List<Guid> GetCheckedArchiveGroupIds()
		{
			var topVsOw = GroupsTreeVm.FirstOrDefault();
			if (topVsOw == null)
				return new List<Guid>();
			return
				topVsOw.Items.Where(
						treeItemGroupsAndUser => treeItemGroupsAndUser.IsArchiveTimeChecked != null &&
						                         (bool)treeItemGroupsAndUser.IsArchiveTimeChecked)
					.Select(
						treeItemGroupsAndUser => treeItemGroupsAndUser.Id)
					.ToList();
		}

		List<Guid> GetCheckedConfigureGroupIds()
		{
			var topVsOw = GroupsTreeVm.FirstOrDefault();
			if (topVsOw == null)
				return new List<Guid>();
			return
				topVsOw.Items.Where(
						treeItemGroupsAndUser => treeItemGroupsAndUser.IsConfigureChecked != null &&
						                         (bool)treeItemGroupsAndUser.IsConfigureChecked)
					.Select(
						treeItemGroupsAndUser => treeItemGroupsAndUser.Id)
					.ToList();
		}

        /// <summary>
        /// Every group in the config is written, checked or not, so a cleared box withdraws the
        /// right. Groups missing from the tree are therefore forbidden.
        /// </summary>
        void ApplyChanges()
		{
			var rtCheckedGroupIds = GetCheckedRealTimeGroupIds();
			var archiveCheckedGroupIds = GetCheckedArchiveGroupIds();
			var configureCheckedGroupIds = GetCheckedConfigureGroupIds();

            foreach (UserGroup group in _config.UserGroups)
			{
				if (rtCheckedGroupIds.Contains(group.Id))
					_config.AllowRTchannel(_cameraId, group);
				else
					_config.ForbidRTchannel(_cameraId, group);

			    // A group that had IsOnePermission loses that flag once its realtime and archive
			    // choices differ.
			    if (group.IsOnePermission)
			    {
			        bool rtPermExists = rtCheckedGroupIds.Contains(group.Id);
			        bool archivePermExists = archiveCheckedGroupIds.Contains(group.Id);
			        if (rtPermExists != archivePermExists)
			            group.IsOnePermission = false;
			    }

			    if (archiveCheckedGroupIds.Contains(group.Id))
					_config.AllowArchiveChannel(_cameraId, group);
				else
					_config.ForbidArchiveChannel(_cameraId, group);

				if (configureCheckedGroupIds.Contains(group.Id))
					_config.AllowChannelToConfigure(_cameraId, group);
				else
					_config.ForbidChannelToConfigure(_cameraId, group);
			}
		}
	}
}
