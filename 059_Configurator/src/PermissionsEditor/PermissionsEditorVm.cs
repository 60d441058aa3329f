/*
 * Backs a permissions screen in which a read-only tree of users and groups drives several
 * read-only permission trees showing the selected group's rights: map profiles, grid types,
 * analytics, servers, plans, system permissions, and objects and cameras. Editing, adding, copying
 * and deleting go through modal windows or message boxes. Each of these then rebuilds the users
 * tree from the config and reselects the item last handed to an editor. The stage tree builders
 * receive this object as ISelectedItemProvider and read Id, which comes from SelectedItem, so a
 * rebuild needs a selection.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using Gardalor.Config;
using Gardalor.GUI;
using Configurator.PermissionsEditor.Analitics;
using Configurator.PermissionsEditor.Masters;
using Configurator.PermissionsEditor.ObjectAndCamerasTree;
using Configurator.PermissionsEditor.SecMaps;
using Configurator.PermissionsEditor.Servers;
using Configurator.PermissionsEditor.SystemTree;
using Configurator.PermissionsEditor.UsersAndGroups;
using GUISDK.Controls;
using GUISDK.Helpers;
using GUISDK.Styles;
using GUI;
using Localization;

namespace Configurator.PermissionsEditor
{
	public class PermissionsEditorVm : BaseViewModel, ISelectedItemProvider
	{
		readonly CommonConfig _config;
		readonly DisabledFeaturesInfo _disabledFeaturesInfo;
		readonly IMessageBoxServiceProvider _messageBoxServiceProvider;


		/// <summary>
		/// Reads SelectedItem directly, so it throws when nothing is selected; the stage tree
		/// builders use this value as the current group id.
		/// </summary>
		public Guid Id => SelectedItem.Id;

		public ReadOnlyUsersAndGroupsTreeItem SelectedItem
		{
			get { return NotifyPropertyGet(() => SelectedItem); }
			set { NotifyPropertySet(() => SelectedItem, value); }
		}

		public ReadOnlyUsersAndGroupsTreeVm UsersAndGroupsTreeVm
		{
			get { return NotifyPropertyGet(() => UsersAndGroupsTreeVm); }
			set { NotifyPropertySet(() => UsersAndGroupsTreeVm, value); }
		}

		public SimpleTreeVm UsersMapVm
		{
			get { return NotifyPropertyGet(() => UsersMapVm); }
			set { NotifyPropertySet(() => UsersMapVm, value); }
		}

		public ServersStageVm ServersVm
		{
			get { return NotifyPropertyGet(() => ServersVm); }
			set { NotifyPropertySet(() => ServersVm, value); }
		}

		public ReadOnlyObjectsAndCamerasTreeVm ReadOnlyObjectsAndCamerasTreeVm
		{
			get { return NotifyPropertyGet(() => ReadOnlyObjectsAndCamerasTreeVm); }
			set { NotifyPropertySet(() => ReadOnlyObjectsAndCamerasTreeVm, value); }
		}

		public SimpleTreeVm GridTypesVm
		{
			get { return NotifyPropertyGet(() => GridTypesVm); }
			set { NotifyPropertySet(() => GridTypesVm, value); }
		}

		public SimpleTreeVm PlansVm
		{
			get { return NotifyPropertyGet(() => PlansVm); }
			set { NotifyPropertySet(() => PlansVm, value); }
		}

		public SimpleTreeVm AnaliticsVm
		{
			get { return NotifyPropertyGet(() => AnaliticsVm); }
			set { NotifyPropertySet(() => AnaliticsVm, value); }
		}

		public ReadOnlySystemPermissionsTreeVm SystemPermissionsTreeVm
		{
			get { return NotifyPropertyGet(() => SystemPermissionsTreeVm); }
			set { NotifyPropertySet(() => SystemPermissionsTreeVm, value); }
		}

		public ICommand EditCommand { get; }

		public ICommand AddUserCommand { get; }

		public ICommand AddGroupCommand { get; }

		public ICommand RemoveUserCommand { get; }

		public ICommand RemoveGroupCommand { get; }

		public DisabledFeaturesInfo DisabledFeaturesInfo => _disabledFeaturesInfo;

		/// <summary>
		/// Id of the group or user most recently handed to an editor window;
		/// ReInitUsersAndGroupsTree asks the tree to select it again after rebuilding. It stays
		/// Guid.Empty until an editor opens.
		/// </summary>
		private Guid _lastSelectedId = Guid.Empty;

		public PermissionsEditorVm(CommonConfig config,
			DisabledFeaturesInfo disabledFeaturesInfo,
			IMessageBoxServiceProvider messageBoxServiceProvider)
		{
			AddUserCommand = new RelayCommand(AddUser);
			AddGroupCommand = new RelayCommand(AddGroup);
			RemoveUserCommand = new RelayCommand(DeleteUser);
			RemoveGroupCommand = new RelayCommand(DeleteGroup);
			EditCommand = new RelayCommand(OpenGroupEditorWithStage);

			_config = config;
			_disabledFeaturesInfo = disabledFeaturesInfo;
			_messageBoxServiceProvider = messageBoxServiceProvider;

			// Groups are sorted with a comparer built from the disabled-features info, and
			// ReInitUsersAndGroupsTree repeats the same sort, so rebuilt trees keep this order.
			var comparer = new UserGroupComparer(_disabledFeaturesInfo);
			var groups = config.UserGroups.ToList();
			groups.Sort(comparer);

			UsersAndGroupsTreeVm = new ReadOnlyUsersAndGroupsTreeVm(_disabledFeaturesInfo);
			UsersAndGroupsTreeVm.BuildTree(groups, Guid.Empty, config.Users.ToList());
			UsersAndGroupsTreeVm.SelectionChanged += OnSelectedUserOrGroupChanged;
			UsersAndGroupsTreeVm.ItemOnEditindStarted += UserOrGroupOnEditindStarted;
			UsersAndGroupsTreeVm.GroupOnCopyingStarted += GroupOnCopyingStarted;

			SystemPermissionsTreeVm = new ReadOnlySystemPermissionsTreeVm(disabledFeaturesInfo, config);
			// Selecting a node in one of the two rights trees clears the selection in the other,
			// so a selection does not linger in both.
			SystemPermissionsTreeVm.ElementWasSelect += ElementWasSelectInPermissionTree;

			ReadOnlyObjectsAndCamerasTreeVm = new ReadOnlyObjectsAndCamerasTreeVm(config, disabledFeaturesInfo);
			ReadOnlyObjectsAndCamerasTreeVm.ElementWasSelect +=
				ElementWasSelectInRigthsTree;

			// Every stage builder gets this object as its selected-item source and the flag true,
			// which for SecMapsTreeBuilder selects the read-only tree.
			var secMapsTreeBuilder = new SecMapsTreeBuilder(this, config, true);
			UsersMapVm = new SecMapTreeVm(secMapsTreeBuilder, Strings.Configurator.PermissionsEditor.Profiles);

			var gridTypesTreeBuilder = new GridTypesTreeBuilder(this, config, true);
			GridTypesVm = new GridTypesTreeVm(gridTypesTreeBuilder, Strings.Configurator.PermissionsEditor.SecMapsHeader);

			var analiticTreeBuilder = new AnaliticTreeBuilder(this, _config, true);
			AnaliticsVm = new AnaliticsTreeVm(analiticTreeBuilder,
				Strings.Configurator.PermissionsEditor.AnaliticsStageName);


			var serversTreeBuilder = new Configurator.PermissionsEditor.Servers.ServersTreeBuilder(this, _config, true);
			ServersVm = new ServersStageVm(serversTreeBuilder,
				Strings.Configurator.PermissionsEditor.ServersStageName);

			var plansTreeBuilder = new Configurator.PermissionsEditor.Plans.PlansTreeBuilder(this, _config, true);
			PlansVm = new SimpleTreeVm(plansTreeBuilder,
				Strings.Configurator.PermissionsEditor.PlansStageName);

			// Builds the users tree again and tries to select _lastSelectedId, which is still
			// Guid.Empty here; the stage trees rebuild only if that leaves a group selected.
			ReInitUsersAndGroupsTree();
		}

		/// <summary>
		/// The command parameter's text is resolved as a type name. Type.GetType returns null when
		/// no type matches, and the command then does nothing; otherwise the selected item's group
		/// opens in edit mode on the stage named by the type's full name.
		/// </summary>
		void OpenGroupEditorWithStage(object o)
		{
			var type = Type.GetType(o.ToString());
			if (type != null)
			{
				var group = _config.GetGroupById(SelectedItem.Id);
				OpenGroupEditingWindow(group, true, true, Guid.Empty, type.FullName);
			}
		}

		/// <summary>
		/// Copies a group as a new one. A deep clone of the source gets an empty name and a new Id,
		/// and then opens in adding mode with saveRights true and the source Id passed as
		/// fromGroup.
		/// </summary>
		void GroupOnCopyingStarted(ReadOnlyUsersAndGroupsTreeItem item)
		{
			var groupTarget = _config.GetGroupById(item.Id);
			var group = ObjectCloner.DeepClone(groupTarget);
			group.Name = "";
			group.Id = Guid.NewGuid();
			OpenGroupEditingWindow(group, false, true, groupTarget.Id);
		}

		void UserOrGroupOnEditindStarted(ReadOnlyUsersAndGroupsTreeItem item)
		{
			if (item.IsGroup)
			{
				var group = _config.GetGroupById(item.Id);
				OpenGroupEditingWindow(group, true, true, Guid.Empty);
			}
			else
			{
				var user = _config
					.Users
					.FirstOrDefault(u => u.Id == item.Id);

				OpenUserEditingWindow(user, true, user?.Group);
			}
		}

		/// <summary>
		/// The selection is recorded even when it is null or a user, but only a group that still
		/// exists in the config triggers ReBuildTrees. Selecting a user therefore leaves the stage
		/// trees showing the previously selected group.
		/// </summary>
		void OnSelectedUserOrGroupChanged(ReadOnlyUsersAndGroupsTreeItem usersAndGroupsTreeItem)
		{
			SelectedItem = usersAndGroupsTreeItem;
			if (usersAndGroupsTreeItem == null || !usersAndGroupsTreeItem.IsGroup) return;

			var group = _config?.GetGroupById(usersAndGroupsTreeItem.Id);

			if (group == null) return;

			ReBuildTrees();
		}

		void ElementWasSelectInPermissionTree()
		{
			ReadOnlyObjectsAndCamerasTreeVm.ClearSelection();
		}

		void ElementWasSelectInRigthsTree()
		{
			SystemPermissionsTreeVm.ClearSelection();
		}

		void AddGroup(object sender)
		{
			var newUserGroup = new UserGroup { Id = Guid.NewGuid() };
			OpenGroupEditingWindow(newUserGroup, false, false, Guid.Empty);
		}

		/// <summary>
		/// Shows a modal group editor: the Ultra view when that edition is not disabled, otherwise
		/// the standard view, both bound to one GroupsEditorVm. isEditingMode only picks the title.
		/// saveRights, fromGroup and selectedStage go to the view model, and a null stage is passed
		/// as an empty string.
		/// </summary>
		private void OpenGroupEditingWindow(UserGroup userGroup, bool isEditingMode, bool saveRights,
			Guid fromGroup, string selectedStage = null)
		{
			UserControl view;
			if (!_disabledFeaturesInfo.IsUltraEditionDisabled())
				view = new UltraGroupEditorView();
			else
				view = new GroupsEditorView();

			var vm = new GroupsEditorVm(_config, _disabledFeaturesInfo, userGroup, saveRights, fromGroup, selectedStage ?? string.Empty);

			view.DataContext = vm;

			var wnd = new McStyledWindow
			{
				MinWidth = 800,
				MinHeight = 600,
				Width = 800,
				Height = 600,
				ResizeMode = System.Windows.ResizeMode.NoResize,
				WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
				Content = view,
				Title = isEditingMode
					? Strings.Configurator.PermissionsEditor.GroupEditingHeader
					: Strings.Configurator.PermissionsEditor.AddingGroupHeader,
				Owner = GUIcommon.FindActiveWindow(),
			};

			// Closing the window by any route calls CancelAdding, including when the view model
			// closes it itself through OnCloseEditor below.
			wnd.Closing += (a, b) => { vm.CancelAdding(); };


			vm.OnCloseEditor += () => { wnd.Close(); };

			// Set before the dialog opens, so that ReInitUsersAndGroupsTree, run on
			// OnSuccessAdding, reselects this group.
			_lastSelectedId = userGroup.Id;
			vm.OnSuccessAdding += ReInitUsersAndGroupsTree;

			wnd.SetValue(WindowStyleDependencyObject.MinimizeEnabledProperty, false);
			wnd.ShowDialog();
		}

		void AddUser(object sender)
		{
			// A selected group becomes the new user's group; a selected user lends its own group.
			if (SelectedItem == null) return;

			var itemId = SelectedItem.Id;

			// First throws if the selected user is no longer in config.
			var userGroup = SelectedItem.IsGroup ? _config.GetGroupById(itemId) :
				_config.Users.First(u => u.Id == itemId).Group;

			var user = new User();
			OpenUserEditingWindow(user, false, userGroup);
		}

		private void OpenUserEditingWindow(User user, bool isEditingMode, UserGroup userGroup)
		{
			var vm = new UserPermissionsEditorVm(_config, user, _disabledFeaturesInfo, userGroup);
			var view = new UserPermissionsEditorView {DataContext = vm};

			var wnd = new McStyledWindow
			{
				Width = 550,
				SizeToContent = System.Windows.SizeToContent.Height,
				ResizeMode = System.Windows.ResizeMode.NoResize,
				WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
				Content = view,
				Title = isEditingMode
					? Strings.Configurator.PermissionsEditor.EditingUserHeader
					: Strings.Configurator.PermissionsEditor.AddingUserHeader,
				Owner = GUIcommon.FindActiveWindow(),
			};

			vm.OnCloseEditor += () => { wnd.Close(); };
			vm.OnAdding += ReInitUsersAndGroupsTree;
			// The id comes from the User object given to the editor, so a successful add asks the
			// rebuilt tree to select that user's id.
			_lastSelectedId = user.Id;

			wnd.SetValue(WindowStyleDependencyObject.MinimizeEnabledProperty, false);
			wnd.ShowDialog();
		}

		/// <summary>
		/// Refuses to remove the logged-in user and otherwise asks for confirmation. The user is
		/// removed only if the config still holds it, and the tree is then rebuilt.
		/// </summary>
		void DeleteUser(object sender)
		{
			var treeItemUser = SelectedItem;

			if (treeItemUser == null || treeItemUser.IsGroup) return;

			if (UserSession.CurrentUser.Id == treeItemUser.Id)
			{
				_messageBoxServiceProvider.ShowInfo(string.Format(
					Strings.Configurator.PermissionsEditor.UnableRemoveUser,
					UserSession.CurrentUser.Name));
				return;
			}

			if (!_messageBoxServiceProvider.AskInfo(string.Format(
				Strings.Configurator.PermissionsEditor.SureRemoveUser, treeItemUser.Name)))
				return;

			var user = _config.Users.FirstOrDefault(u => u.Id == treeItemUser.Id);

			if (user == null) return;
			_config.RemoveUser(user);
			ReInitUsersAndGroupsTree();
		}

		/// <summary>
		/// Refuses to remove the logged-in user's group. Otherwise it asks once, and asks a second
		/// time when the group still has users, before removing the group and rebuilding the tree.
		/// </summary>
		void DeleteGroup(object sender)
		{
			var treeItemGroup = SelectedItem;

			if(treeItemGroup == null || !treeItemGroup.IsGroup) return;
			var group = _config.GetGroupById(treeItemGroup.Id);

			if (UserSession.CurrentUser.Group.Id == group.Id)
			{
				_messageBoxServiceProvider.ShowInfo(string.Format(
					Strings.Configurator.PermissionsEditor.UnableRemoveGroup,
					UserSession.CurrentUser.Name));
				return;
			}

			if (!_messageBoxServiceProvider.AskInfo(string.Format(
				Strings.Configurator.PermissionsEditor.SureRemoveGroup, treeItemGroup.Name)))
				return;

			if (_config.UserGroupHasUsers(group))
			{
				if (!_messageBoxServiceProvider.AskInfo(
				Strings.Configurator.PermissionsEditor.DeleteGroupConfirm))
					return;
			}

			_config.RemoveUserGroup(group);
			ReInitUsersAndGroupsTree();
		}

		/// <summary>
		/// Rebuilds the users tree from the current config with the same group order the
		/// constructor uses. It then selects the last edited id and refreshes the stage trees only
		/// when the resulting selection is a group.
		/// </summary>
		private void ReInitUsersAndGroupsTree()
		{
			var lastSelectedId = _lastSelectedId;

			var comparer = new UserGroupComparer(_disabledFeaturesInfo);
			var groups = _config.UserGroups.ToList();
			groups.Sort(comparer);


			UsersAndGroupsTreeVm.BuildTree(groups, Guid.Empty, _config.Users.ToList());
			UsersAndGroupsTreeVm.SelectGroup(lastSelectedId);

			if(SelectedItem != null && SelectedItem.IsGroup)
				ReBuildTrees();
		}

		/// <summary>
		/// Both callers check that SelectedItem is a non-null group first; the last two trees take
		/// its Id directly, and the builders read it through Id.
		/// </summary>
		void ReBuildTrees()
		{
			UsersMapVm.ReBuildTree();
			GridTypesVm.ReBuildTree();
			AnaliticsVm.ReBuildTree();
			ServersVm.Reinitialize();
			PlansVm.ReBuildTree();
			SystemPermissionsTreeVm.InitializeReadonlyTree(SelectedItem.Id);
			ReadOnlyObjectsAndCamerasTreeVm.ReBuildTree(SelectedItem.Id);
		}
	}
}
