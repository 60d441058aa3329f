/*
 * View model for a permissions tab. It shows the users and groups tree, read-only permission views
 * of the selected group, and a list of user info rows. It also opens editor windows that add, edit
 * or copy users and groups, deletes them, and refreshes bot service data. A tree builder assigned
 * through UserAndGroupsTreeBuilder drives the class: its SelectionChanged and context menu events
 * call ChangeSelectedUserOrGroup and OnContextMenuActionExecuted. Editor windows report back
 * through events, which update that builder one item at a time. Most commands use the builder or
 * SelectedItem, so the builder must be assigned and an item selected before they run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.MessengerBotIntegration.DataTransferObject;
using Gardalor.MessengerBotIntegration.Responses;
using Gardalor.MessengerBotIntegrationDTO;
using Common;
using Configurator.Common;
using Configurator.TabPermissions.Analytics;
using Configurator.TabPermissions.BotService;
using Configurator.TabPermissions.BotService.ResponseHandlers;
using Configurator.TabPermissions.Cameras;
using Configurator.TabPermissions.Masters;
using Configurator.TabPermissions.Plans;
using Configurator.TabPermissions.SecMaps;
using Configurator.TabPermissions.Servers;
using Configurator.TabPermissions.SystemTree;
using GUISDK;
using GUISDK.GuiEngine;
using Localization;
using Localization.Strings.Configurator;
using static Localization.Strings.Configurator.BotService;

namespace Configurator.TabPermissions
{
	internal class PermissionsEditorVm : ConfigEditorVm, IDisposable, GUISDK.Helpers.ISelectedItemProvider
	{
		#region Fields

		/// <summary>
		/// Marked with InjectableField, and no constructor assigns it, so it is set from outside
		/// the constructor, like the two fields below.
		/// </summary>
		[InjectableField]
		private readonly IUserAuthenticationService _userAuthenticationService;

		[InjectableField]
		private readonly IUserInteractiveService _userInteractiveService;

		[InjectableField]
		private readonly IWindowPresenter _windowPresenter;

		private readonly BotServiceMonitoringVm _botServiceMonitoringVm;

		private readonly IWaitDialog _waitDialog;

		private readonly IErrorResponseHandler _errorResponseHandler;

		private readonly IPermissionsViewModelsFactory _permissionsViewModelsFactory;

		/// <summary>
		/// Reset to false just before a group editor is shown and set by OnGroupAdded or
		/// OnGroupEdited. It is read right after ShowOkCancel returns, to decide whether a new
		/// group must be dropped from the config.
		/// </summary>
		private bool _isGroupAddedOrEdited;

		private UsersAndGroupsTreeBuilder _usersAndGroupsTreeBuilder;

		#endregion

		# region Constructor

		public Action FinishLoading { get; private set; }

		/// <summary>
		/// Wires the commands, builds the read-only child view models from the config and factory,
		/// and stores the bot service helpers. FinishLoading runs last, once everything is set up.
		/// </summary>
		public PermissionsEditorVm( CommonConfig config
									  , IDisabledFeaturesInfo disabledFeaturesInfo
									  , BotServiceMonitoringVm botServiceMonitoringVm
									  , Action finishLoading
									  , IWaitDialog waitDialog
									  , IErrorResponseHandler errorResponseHandler
									  , IPermissionsViewModelsFactory permissionsViewModelsFactory )
		{
			_permissionsViewModelsFactory = permissionsViewModelsFactory;
			AddUserCommand = new RelayCommand(AddUser);
			AddGroupCommand = new RelayCommand(AddGroup);
			EditCommand = new RelayCommand(OpenGroupEditorWithStage);
			EditUserCommand = new RelayCommand(EditUserExecuted);
			DeleteUserCommand = new RelayCommand(DeleteUserExecuted);
			BotServiceParametersUpdateCommand = new RelayCommand( UpdateBotServiceParameters );

			UserInfo = new ObservableCollection<UserInfoItemVm>();

			Config = config;
			DisabledFeaturesInfo = disabledFeaturesInfo;

			var comparer = new UserGroupComparer( DisabledFeaturesInfo );
			config.UserGroups.ToList().Sort(comparer);

			SystemPermissionsTreeVm = permissionsViewModelsFactory.CreateReadOnlySystemPermissionsTreeVm();
			ReadOnlyCamerasTreeVm = permissionsViewModelsFactory.CreateReadOnlyCamerasTreeVm();

			SecMapsStageVm = new SecMapsStageVm( true, Config );
			ServersVm = new ServersStageVm( true, Config );
			ReadonlyPlansPermissionTreeVm = new ReadonlyPlansPermissionTreeVm( Config );
			AnalyticsStageVm = permissionsViewModelsFactory.CreateAnalyticsStageVm( true );

			UpdatePossibilityOfRemovingUserFromAdminsUserGroup();

			_botServiceMonitoringVm = botServiceMonitoringVm;
			_waitDialog = waitDialog;
			_errorResponseHandler = errorResponseHandler;

			BotUserListVm = permissionsViewModelsFactory.CreateBotUserListVm( _botServiceMonitoringVm );

			FinishLoading = finishLoading;
			// The callback may be null; it runs once per construction, at the very end.
			FinishLoading?.Invoke();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Reads SelectedItem without a null check, so it can only be used while an item is
		/// selected; ReBuildTrees uses it for the plans tree.
		/// </summary>
		public Guid Id => SelectedItem.Id;

		public CommonConfig Config { get; }

		public UsersAndGroupsTreeViewModel SelectedItem { get { return NotifyPropertyGet( () => SelectedItem ); } set { NotifyPropertySet( () => SelectedItem, value ); } }

		public bool IsBotService { get { return NotifyPropertyGet( () => IsBotService ); } set { NotifyPropertySet( () => IsBotService, value ); } }

		public ObservableCollection<UserInfoItemVm> UserInfo { get { return NotifyPropertyGet( () => UserInfo ); } set { NotifyPropertySet( () => UserInfo, value ); } }

		public BotUserListVm BotUserListVm { get { return NotifyPropertyGet( () => BotUserListVm ); } set { NotifyPropertySet( () => BotUserListVm, value ); } }

		public SecMapsStageVm SecMapsStageVm { get; }

		public ServersStageVm ServersVm { get; }

		public ReadOnlyCamerasTreeVm ReadOnlyCamerasTreeVm { get { return NotifyPropertyGet( () => ReadOnlyCamerasTreeVm ); } set {NotifyPropertySet( () => ReadOnlyCamerasTreeVm, value );}}

		public AnalyticsStageVm AnalyticsStageVm { get; }

		public int SelectedTab { get { return NotifyPropertyGet( () => SelectedTab ); } set { NotifyPropertySet( () => SelectedTab, value ); } }

		public ReadonlyPlansPermissionTreeVm ReadonlyPlansPermissionTreeVm { get; set; }

		public ReadOnlySystemPermissionsTreeVm SystemPermissionsTreeVm { get { return NotifyPropertyGet( () => SystemPermissionsTreeVm ); } set { NotifyPropertySet( () => SystemPermissionsTreeVm, value ); } }

		public ICommand EditCommand { get; }

		public ICommand AddUserCommand { get; }

		public ICommand AddGroupCommand { get; }

		public ICommand EditUserCommand { get; }

		public ICommand DeleteUserCommand { get; }

		public ICommand BotServiceParametersUpdateCommand { get; }

		public IDisabledFeaturesInfo DisabledFeaturesInfo { get; }

		/// <summary>
		/// A null value throws here, because the setter calls members on the new builder straight
		/// away.
		/// </summary>
		public UsersAndGroupsTreeBuilder UserAndGroupsTreeBuilder
		{
			get { return _usersAndGroupsTreeBuilder; }
			set
			{
				_usersAndGroupsTreeBuilder = value;

				// Unsubscribing before subscribing keeps each handler from being attached twice
				// when the same builder is assigned again. Build runs only after the handlers are
				// attached, so events raised while building reach this view model.
				UnSubscribeToTreeBuilderEvents();
				SubscribeToTreeBuilderEvents();

				_usersAndGroupsTreeBuilder.Build();
			}
		}
		#endregion

		#region Public methods

		public void Dispose()
		{
		}

		/// <summary>
		/// The copy gets an empty name and a fresh id, so it is saved as a separate group. The base
		/// group's id goes along as fromGroup. Editing mode is false, so the copy is removed from
		/// the config if the dialog closes without GroupAdded firing.
		/// </summary>
		public void CopyGroup( UsersAndGroupsTreeViewModel item )
		{
			var baseGroup = Config.GetGroupById( item.Id );
			var copyGroup = baseGroup.CloneExtendedInfo();

			copyGroup.Name = "";
			copyGroup.Id = Guid.NewGuid();

			OpenGroupEditingWindow( copyGroup, false, true, baseGroup.Id );
		}

		/// <summary>
		/// Groups open in editing mode with no source group. For a user, a missing config entry
		/// leaves user null, and null is passed on for both the user and its group.
		/// </summary>
		public void EditUserOrGroup( UsersAndGroupsTreeViewModel item )
		{
			if( item.IsGroup )
			{
				var userGroup = Config.GetGroupById( item.Id );
				OpenGroupEditingWindow( userGroup, true, true, Guid.Empty );
			}
			else
			{
				var user = Config.Users.FirstOrDefault( u => u.Id == item.Id );
				OpenUserEditingWindow( user, true, user?.Group );
			}
		}

		/// <summary>
		/// Each selection change switches back to the first tab and rebuilds the info rows and
		/// edit/delete flags. The permission trees are rebuilt only for a group that exists in the
		/// config; a user or a null selection leaves them as they are.
		/// </summary>
		public void ChangeSelectedUserOrGroup( UsersAndGroupsTreeViewModel usersAndGroupsTreeViewModel )
		{
			SelectedItem = usersAndGroupsTreeViewModel;

			SelectedTab = 0;
			UpdateUserUnfo();

			UpdatePossibilityOfRemovingUserFromAdminsUserGroup();

			if( usersAndGroupsTreeViewModel == null || !usersAndGroupsTreeViewModel.IsGroup )
				return;

			var userGroup = Config?.GetGroupById( usersAndGroupsTreeViewModel.Id );

			if( userGroup == null )
				return;

			ReBuildTrees();
		}

		/// <summary>
		/// Rows appear in a fixed order: name, group, optional creation date, optional role,
		/// optional comment, and authentication type. A null selection leaves the collection empty.
		/// </summary>
		private void UpdateUserUnfo()
		{
			UserInfo.Clear();

			if( SelectedItem == null )
				return;

			var userInfoNameItem = new UserInfoItemVm(PermissionsEditor.UserName, SelectedItem.Name);
			UserInfo.Add(userInfoNameItem);

			var userInfoGroupNameItem = new UserInfoItemVm(PermissionsEditor.AttachToGroup, SelectedItem.GroupName);
			UserInfo.Add(userInfoGroupNameItem);

			if (!string.IsNullOrEmpty(SelectedItem.CreationDate))
			{
				var userInfoCreationDate = new UserInfoItemVm(PermissionsEditor.TimeCreation, SelectedItem.CreationDate);
				UserInfo.Add(userInfoCreationDate);
			}

			if( !SelectedItem.IsJuniorAdminDisabled )
			{
				// Later checks win. An item with both IsAdmin and IsJuiniorAdmin set shows
				// JuniourAdmin, and an item with neither shows Operator.
				string userInfoType = PermissionsEditor.Operator;

				if( SelectedItem.IsAdmin )
					userInfoType = PermissionsEditor.Admin;

				if( SelectedItem.IsJuiniorAdmin )
					userInfoType = PermissionsEditor.JuniourAdmin;

				var userInfoTypeItem = new UserInfoItemVm( PermissionsEditor.Role, userInfoType );
				UserInfo.Add( userInfoTypeItem );
			}

			if( !string.IsNullOrEmpty( SelectedItem.Comment ) )
			{
				var userInfoComment = new UserInfoItemVm( PermissionsEditor.Comment, SelectedItem.Comment );
				UserInfo.Add( userInfoComment );
			}

			// The authentication source defaults to Brirarel. Active Directory and union items
			// override it, and the union check comes last.
			var authSystem = PermissionsEditor.Brirarel;
			if( SelectedItem.TreeItemType == TreeItemType.ActiveDirectory )
				authSystem = PermissionsEditor.Ad;

			if (SelectedItem.TreeItemType == TreeItemType.UnionUser)
				authSystem = PermissionsEditor.Union;

			var userTypeItem = new UserInfoItemVm(PermissionsEditor.UserType, authSystem);
			UserInfo.Add(userTypeItem);

		}

		#endregion

		#region Private methods

		/// <summary>
		/// A fresh id with no other data; saveRights is false, unlike the edit and copy paths.
		/// </summary>
		private void AddGroup( object sender )
		{
			var newGroup = new UserGroup { Id = Guid.NewGuid() };
			OpenGroupEditingWindow( newGroup, false, false, Guid.Empty );
		}

		/// <summary>
		/// Handlers are attached to each new editor instance, and Finished triggers
		/// ReInitUsersAndGroupsTree. In add or copy mode, if neither GroupAdded nor GroupEdited
		/// fired before ShowOkCancel returned, the group is removed from the config. In editing
		/// mode nothing is removed.
		/// </summary>
		private void OpenGroupEditingWindow( UserGroup userGroup, bool isEditingMode, bool saveRights, Guid fromGroup, string selectedStage = null)
		{
			var title = isEditingMode ? PermissionsEditor.GroupEditingHeader : PermissionsEditor.AddingGroupHeader;

			var editorVm = _permissionsViewModelsFactory.CreateGroupsEditorVm( userGroup, saveRights, fromGroup, title, selectedStage ?? string.Empty );

			editorVm.Finished += ReInitUsersAndGroupsTree;

			editorVm.GroupAdded += OnGroupAdded;
			editorVm.GroupEdited += OnGroupEdited;

			_isGroupAddedOrEdited = false;
			// The first option is true only when mutation server authentication is enabled; the
			// user editor always passes false.
			var options = new WindowPresenterOptions(!DisabledFeaturesInfo.MutationServerAuthenticationDisabled, WindowBottomButtons.OkCancel );
			_windowPresenter.ShowOkCancel( editorVm, options );

			if( !_isGroupAddedOrEdited && !isEditingMode )
			{
				Config.RemoveUserGroup( userGroup );
			}
		}

		/// <summary>
		/// Updates only the affected tree item instead of rebuilding, and marks the dialog as
		/// successful for OpenGroupEditingWindow.
		/// </summary>
		private void OnGroupAdded( Guid groupId )
		{
			_usersAndGroupsTreeBuilder.AddGroup( groupId );
			_isGroupAddedOrEdited = true;
		}

		private void OnGroupEdited( Guid groupId )
		{
			_usersAndGroupsTreeBuilder.EditGroup( groupId );
			_isGroupAddedOrEdited = true;
		}

		/// <summary>
		/// The target group is the selected group itself, or the group of the selected user. First
		/// throws if no config user has the selected id, and a null SelectedItem throws at once.
		/// The sender is ignored, so the context menu path also uses SelectedItem.
		/// </summary>
		private void AddUser( object sender )
		{
			Guid groupId = SelectedItem.Id;

			UserGroup userGroup;

			if( SelectedItem.IsGroup )
			{
				userGroup = Config.GetGroupById( groupId );
			}
			else
			{
				userGroup = Config.Users.First( u => u.Id == groupId ).Group;
			}

			var user = new User { Id = Guid.NewGuid() };
			OpenUserEditingWindow( user, false, userGroup );
		}

		private void OpenUserEditingWindow( User user, bool isEditingMode, UserGroup userGroup )
		{
			var title = isEditingMode
							? PermissionsEditor.EditingUserHeader
							: PermissionsEditor.AddingUserHeader;

			// Built directly rather than through the factory; the group argument preselects the
			// group the user belongs to.
			var userEditorVm = new UserPermissionsEditorVm( Config, user, DisabledFeaturesInfo, title, userGroup );
			userEditorVm.UserAdded += OnUserAdded;
			userEditorVm.UserEdited += OnUserEdited;

			var options = new WindowPresenterOptions( false, WindowBottomButtons.OkCancel );
			_windowPresenter.ShowOkCancel( userEditorVm, options );
		}

		/// <summary>
		/// A new user can change which items may be deleted, so the flags are recalculated after
		/// the tree item is added.
		/// </summary>
		private void OnUserAdded( Guid newUserId )
		{
			_usersAndGroupsTreeBuilder.AddUser( newUserId );
			UpdatePossibilityOfRemovingUserFromAdminsUserGroup();
		}

		private void OnUserEdited( Guid userId )
		{
			_usersAndGroupsTreeBuilder.EditUser( userId );
		}

		/// <summary>
		/// The steps run in this order: remove the user from the config, remove the tree item,
		/// refresh the trees and flags, then select the first group.
		/// </summary>
		private void DeleteUser( UsersAndGroupsTreeViewModel item )
		{
			// не удаляем группу
			if( item.IsGroup )
				return;

			// проверяем текущего пользователя на возможность удаления
			if( !_userInteractiveService.CanRemoveUser( item.Name ) )
				return;

			// проверяем запись о пользователе в конфиге
			var user = Config.Users.FirstOrDefault( u => u.Id == item.Id );
			if( user == null )
				return;

			// удаляем пользователя из конфига
			Config.RemoveUser( user );

			// удаляем пользователя из дерева (без перестроения дерева)
			_usersAndGroupsTreeBuilder.RemoveUserTreeItem( user.Id, user.Group.Id );

			// затем пересворачиваем дерево полностью и выделяем первый элемент
			ReInitUsersAndGroupsTree();
			UpdatePossibilityOfRemovingUserFromAdminsUserGroup();
			_usersAndGroupsTreeBuilder.SelectFirstGroup();
		}

		private void DeleteGroup( UsersAndGroupsTreeViewModel item )
		{
			// не удаляем пользователя
			if( !item.IsGroup )
				return;

			BotServiceSettings botServiceSettings = Config.BotServiceSettings;
			// Counts as active when integration is not disabled or a system token is set. For
			// example, integration disabled with a non-empty token still counts as active.
			bool isBotServiceIntegrationActive = !botServiceSettings.IsBotServiceIntegrationDisabled || botServiceSettings.SystemToken != Guid.Empty;

			UserGroup group = Config.GetGroupById( item.Id );

			// These facts are passed to CanRemoveUserGroup, which decides whether the group may be
			// deleted.
			bool containsUsers = Config.UserGroupHasUsers( group );
			bool containsUnionUsers = Config.Users.Any( user => user.IsUnionUser && user.Group.Id == group.Id );
			// проверяем группу на возможность удаления
			if( !_userInteractiveService.CanRemoveUserGroup( item.Name, containsUsers, isBotServiceIntegrationActive, containsUnionUsers ) )
				return;

			// удаляем группу из конфига
			Config.RemoveUserGroup( group );

			// удаляем группу из дерева (без перестроения дерева)
			_usersAndGroupsTreeBuilder.RemoveGroupTreeItem(group.Id);

			// затем пересворачиваем дерево полностью и выделяем первый элемент
			ReInitUsersAndGroupsTree();
			_usersAndGroupsTreeBuilder.SelectFirstGroup();
		}

		/// <summary>
		/// Runs after deletions and when a group editor finishes. The read-only permission trees
		/// are rebuilt only while a group is selected.
		/// </summary>
		private void ReInitUsersAndGroupsTree()
		{
			// сортируем группы в конфиге
			SortGroupsInConfig();

			// пересворачиваем дерево групп
			if (SelectedItem != null && SelectedItem.IsGroup)
			{
				ReBuildTrees();
			}
		}

		private void SortGroupsInConfig()
		{
			var comparer = new UserGroupComparer( DisabledFeaturesInfo );
			Config.UserGroups.ToList().Sort( comparer );
		}

		/// <summary>
		/// Map, system and camera views are always refilled. Analytics, servers and plans are
		/// refilled only when their features are not disabled. Nothing happens if the selected id
		/// matches no group.
		/// </summary>
		private void ReBuildTrees()
		{
			if( SelectedItem == null )
				return;

			var userGroup = Config.GetGroupById( SelectedItem.Id );
			if( userGroup == null )
				return;

			SecMapsStageVm.FillSecMapsList( userGroup );
			if( !DisabledFeaturesInfo.AnalyticsManagementWindowDisabled )
				AnalyticsStageVm.FillModulesList( userGroup );
			if( !DisabledFeaturesInfo.MutationServerAuthenticationDisabled )
				ServersVm.FillServersList( userGroup );
			if( !DisabledFeaturesInfo.CameraPlansDisabled )
				ReadonlyPlansPermissionTreeVm.ReBuildTree( Id );

			SystemPermissionsTreeVm.InitializeReadonlyTree( SelectedItem.Id );
			ReadOnlyCamerasTreeVm.ReBuildTree( SelectedItem.Id );
		}

		private void UnSubscribeToTreeBuilderEvents()
		{
			_usersAndGroupsTreeBuilder.ContextMenuActionExecuted -= OnContextMenuActionExecuted;
			_usersAndGroupsTreeBuilder.SelectionChanged -= ChangeSelectedUserOrGroup;
		}

		/// <summary>
		/// Only UsersAndGroupsTreeViewModel initiators are handled, and Delete is routed by
		/// IsGroup. AddUser works from SelectedItem rather than the clicked item. After every
		/// handled action, including unknown ones, the edit/delete flags are recalculated.
		/// </summary>
		private void OnContextMenuActionExecuted( ContextMenuActionWithInitiator contextMenuActionWithInitiator )
		{
			var treeViewModel = contextMenuActionWithInitiator.TreeViewModel as UsersAndGroupsTreeViewModel;
			if( treeViewModel == null )
				return;
			switch( contextMenuActionWithInitiator.ContextMenuAction )
			{
				case ContextMenuAction.Delete:
				{
					if( treeViewModel.IsGroup )
						DeleteGroup( treeViewModel );
					else
						DeleteUser( treeViewModel );
				} break;
				case ContextMenuAction.Edit:
				{
					EditUserOrGroup( treeViewModel );
				} break;
				case ContextMenuAction.Copy:
				{
					CopyGroup( treeViewModel );
				} break;
				case ContextMenuAction.AddUser:
				{
					AddUser( null );
				} break;

			}
			UpdatePossibilityOfRemovingUserFromAdminsUserGroup();
		}

		private void SubscribeToTreeBuilderEvents()
		{
			_usersAndGroupsTreeBuilder.ContextMenuActionExecuted += OnContextMenuActionExecuted;
			_usersAndGroupsTreeBuilder.SelectionChanged += ChangeSelectedUserOrGroup;
		}

		/// <summary>
		/// Union users can be neither edited nor deleted. Any other item can be edited, and can be
		/// deleted unless its id equals the logged-in user's id, so the current user cannot delete
		/// themselves.
		/// </summary>
		private void UpdatePossibilityOfRemovingUserFromAdminsUserGroup()
		{
			if( SelectedItem == null )
				return;

			if( SelectedItem.TreeItemType == TreeItemType.UnionUser )
			{
				SelectedItem.CanDeleteUser = false;
				SelectedItem.CanEditUser = false;
				return;
			}

			SelectedItem.CanEditUser = true;
			SelectedItem.CanDeleteUser = _userAuthenticationService.CurrentUser.Id != SelectedItem.Id;
		}

		/// <summary>
		/// This is an async void command handler. When integration is inactive it returns before
		/// the wait dialog is shown. Otherwise the dialog is set up for one long operation, and the
		/// finally block closes it on every later path, including an exception or the early return
		/// after errors.
		/// </summary>
		private async void UpdateBotServiceParameters( object o )
		{
			if( !Config.IsBotServiceIntegrationActive() )
				return;
			try
			{
				_waitDialog.Show( true );
				_waitDialog.PrepareForLongOperations( 1 );
				BotServiceResponse<BotServiceLicenceParameters> response = await _botServiceMonitoringVm.RefreshSubscriptionParametersAsync();

				// LicenceParametersForbidden is passed in one specific position and every other
				// slot is null. If any error is reported, the user list is not refreshed.
				bool hasErrors = _errorResponseHandler.HandleErrors(
					response,
					null,
					null,
					null,
					null,
					ResponseError.LicenceParametersForbidden,
					null,
					null,
					null
				);

				if( hasErrors )
					return;

				// Runs only after the licence parameters came back without reported errors; errors
				// from this call are handled but change nothing else here.
				BotServiceResponse<ICollection<BotUser>> botUserListResponse = await BotUserListVm.UpdateUsersListAsync();

				_errorResponseHandler.HandleErrors(
					botUserListResponse
				);
			}
			finally
			{
				_waitDialog.Close();
			}
		}
		/// <summary>
		/// Toolbar variant of editing a user: groups are ignored, and a user missing from the
		/// config is passed on as null.
		/// </summary>
		private void EditUserExecuted( object o )
		{
			if(SelectedItem.IsGroup)
				return;

			var user = Config.Users.FirstOrDefault( u => u.Id == SelectedItem.Id );
			OpenUserEditingWindow( user, true, user?.Group );
		}

		/// <summary>
		/// Toolbar variant of deletion: it works on SelectedItem and does nothing when a group is
		/// selected.
		/// </summary>
		private void DeleteUserExecuted( object o )
		{
			if( SelectedItem.IsGroup )
				return;

			DeleteUser( SelectedItem );
		}

		/// <summary>
		/// The command parameter is a type name string. If Type.GetType cannot resolve it, nothing
		/// opens. Otherwise its full name goes to the editor as the stage to show first.
		/// </summary>
		private void OpenGroupEditorWithStage(object o)
		{
			var type = Type.GetType( o.ToString() );
			if( type == null )
				return;

			var group = Config.GetGroupById( SelectedItem.Id );
			OpenGroupEditingWindow( group, true, true, Guid.Empty, type.FullName );
		}

		#endregion

	}
}
