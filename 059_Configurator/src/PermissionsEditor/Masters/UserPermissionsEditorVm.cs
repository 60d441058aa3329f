/*
 * Edits one user in the configuration: either a local account with a name, comment and password,
 * or, in domain mode, one or more directory users picked through an embedded selector. The
 * constructor snapshots the incoming user, fills the bound properties and looks the user up in the
 * config to decide whether it is new. Saving writes the changes into the config and raises
 * OnCloseEditor, then OnAdding. Cancelling restores the snapshot for an existing user before
 * raising OnCloseEditor.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using GUISDK.Helpers;

namespace Configurator.PermissionsEditor.Masters
{
    class UserPermissionsEditorVm : BaseViewModel
    {
        public event Action OnCloseEditor;

        public event Action OnAdding;

        /// <summary>
        /// Copy of the user taken before any edit; Cancel restores from it, and the Name check uses
        /// its Id and IsExternal flag.
        /// </summary>
        private readonly User _originalUser;

        private readonly DisabledFeaturesInfo _disabledFeaturesInfo;

        public CommonConfig Config
        {
            get { return NotifyPropertyGet(() => Config); }
            set { NotifyPropertySet(() => Config, value); }
        }

        public bool IsDomainMode
        {
            get { return NotifyPropertyGet(() => IsDomainMode); }
            set
            {
                NotifyPropertySet(() => IsDomainMode, value);

                // The directory selector is created once, on demand, and only for new users; an
                // existing domain user can only have its group changed.
                if (IsDomainMode && AdEditor == null && IsNewUser)
                {
                    InitAd();
                }
            }
        }
        public bool IsDomainModeEnabled
        {
            get { return NotifyPropertyGet(() => IsDomainModeEnabled); }
            private set { NotifyPropertySet(() => IsDomainModeEnabled, value); }
        }

        public bool IsNewUser
        {
            get { return NotifyPropertyGet(() => IsNewUser); }
            private set { NotifyPropertySet(() => IsNewUser, value); }
        }

        public System.Windows.Controls.UserControl AdEditor
        {
            get { return NotifyPropertyGet(() => AdEditor); }
            set { NotifyPropertySet(() => AdEditor, value); }
        }

        private Configurator.ActiveDirectory.SelectDomainObjectsViewModel _selectDomainUserViewModel;

        public User User
        {
            get { return NotifyPropertyGet(() => User); }
            set { NotifyPropertySet(() => User, value); }
        }

        public string OriginalUserName
        {
            get { return NotifyPropertyGet(() => OriginalUserName); }
            set { NotifyPropertySet(() => OriginalUserName, value); }
        }

        public string Comment
        {
            get { return NotifyPropertyGet(() => Comment); }
            set { NotifyPropertySet(() => Comment, value); }
        }

        public string Name
        {
            get { return NotifyPropertyGet(() => Name); }
            set
            {
                NotifyPropertySet(() => Name, value);

                if (string.IsNullOrEmpty(Name))
                {
                    ErrorState = ErrorState.EmptyName;
                    return;
                }

                // A name clashes only with another user of the same kind and a different Id. For
                // example, a local "admin" clashes neither with an external "admin" nor with the
                // user being edited.
                if (Config.Users.Any(a => a.Name == Name && a.Id != _originalUser.Id && a.IsExternal == _originalUser.IsExternal))
                {
                    ErrorState = ErrorState.NameAlreadyExist;
                    return;
                }

                ErrorState = ErrorState.None;
            }
        }

        public ErrorState ErrorState
        {
            get { return NotifyPropertyGet(() => ErrorState); }
            set { NotifyPropertySet(() => ErrorState, value); }
        }

        #region UserGroup

        public UserGroup SelectedUserGroup
        {
            // Reads straight from User.Group, so User must be set before this property is read or
            // bound.
            get { return User.Group; }
            set
            {
                NotifyPropertySet(() => SelectedUserGroup, value);
                User.Group = value;
            }
        }

        public ObservableCollection<UserGroup> UserGroups
        {
            get { return NotifyPropertyGet(() => UserGroups); }
            set { NotifyPropertySet(() => UserGroups, value); }
        }
        #endregion
        #region Password
        public string UserPasswordNoHash
        {
            set
            {
                // The plain text is kept for SaveUserAndClose, and the hash computed from it also
                // refreshes PasswordToLock.
                _userPasswordNoHash = value;
                UserPasswordHash = MD5Helper.MD5HashWithCheckEmpty(value);
            }
        }

        private string _userPasswordNoHash;

        private string UserPasswordHash
        {
            set
            {
                _userPasswordHash = value;

                // Keeps at most the first six characters of the hash: a ten-character hash yields
                // its first six, while a four-character one is kept whole.
                PasswordToLock = _userPasswordHash.Length > 6 ? _userPasswordHash.Substring(0, 6) : _userPasswordHash;
            }
        }
        private string _userPasswordHash;

        public string PasswordToLock
        {
            get { return NotifyPropertyGet(() => PasswordToLock); }
            set { NotifyPropertySet(() => PasswordToLock, value); }
        }



        #endregion

        public RelayCommand CloseEditorCommand
        {
            get { return NotifyPropertyGet(() => CloseEditorCommand); }
            set { NotifyPropertySet(() => CloseEditorCommand, value); }
        }

        public RelayCommand SaveAndCloseEditorCommand
        {
            get { return NotifyPropertyGet(() => SaveAndCloseEditorCommand); }
            set { NotifyPropertySet(() => SaveAndCloseEditorCommand, value); }
        }

        public bool IsEnableUserBlocking => !_disabledFeaturesInfo.IsUserBlockingDisabled();

        public UserPermissionsEditorVm(CommonConfig config, User user, DisabledFeaturesInfo disabledFeaturesInfo, UserGroup userGroup = null)
        {
            // The snapshot is taken first so that later edits to user do not reach it.
            _originalUser = new User();
            _originalUser.CopyWithId(user);
            _disabledFeaturesInfo = disabledFeaturesInfo;

            // Config and _originalUser must both be set before Name, because the Name setter uses
            // them for the duplicate check.
            Config = config;
            User = user;
            Comment = user.Comment;

            if (user.IsExternal)
            {
                // For an external user that is not an ActiveDirectoryUser, Name and
                // OriginalUserName stay unset.
                var u = user as Gardalor.ActiveDirectory.ActiveDirectoryUser;

                if (u != null)
                {
                    Name = u.FullUserName;
                    OriginalUserName = u.FullUserName;
                }
            }
            else
            {
                OriginalUserName = _originalUser.Name;
                Name = user.Name;
            }
            // Seeds the hash from the stored one, so an unchanged password compares equal at save
            // time and is not applied again.
            UserPasswordHash = user.PassHash;

            UserGroups = new ObservableCollection<UserGroup>(config.UserGroups);

            if (userGroup != null)
            {
                SelectedUserGroup = UserGroups.FirstOrDefault(a => a.Id == userGroup.Id);
            }

            // A user the config does not yet hold counts as new. This must run before the
            // IsDomainMode assignment below, whose setter reads IsNewUser.
            if (config.GetUserById(user.Id) == null)
            {
                IsNewUser = true;
            }

            CloseEditorCommand = new RelayCommand(Cancel);
            SaveAndCloseEditorCommand = new RelayCommand(SaveUserAndClose, CanExecuteSaveAndClose);

            IsDomainModeEnabled = !disabledFeaturesInfo.IsDomainModeDisabled();

            // Assigned last so that InitAd runs for a new external user only after IsNewUser and
            // the commands are set.
            IsDomainMode = user.IsExternal;
        }

        /// <summary>
        /// There are three cases. Local mode needs a valid name and a group, and editing an
        /// existing domain user needs only a group. Adding domain users also needs at least one
        /// selected directory object.
        /// </summary>
        private bool CanExecuteSaveAndClose(object o)
        {
            if (!IsDomainMode)
            {
                return ErrorState == ErrorState.None && SelectedUserGroup != null;
            }

            if (!IsNewUser)
            {
                return SelectedUserGroup != null;
            }

            return _selectDomainUserViewModel.GetSelectedObjects().Any() && SelectedUserGroup != null;
        }

        private void Cancel(object o)
        {
            // A new user was never added to the config, so there is nothing to restore.
            if (!IsNewUser)
            {
                User.CopyWithId(_originalUser);
            }

            OnCloseEditor?.Invoke();
        }

        private void SaveUserAndClose(object o)
        {
            if (IsDomainMode)
            {
                if (IsNewUser)
                {
                    // Each selected directory object becomes its own user in the config.
                    var users = _selectDomainUserViewModel.GetSelectedObjects();

                    foreach (var user in users)
                    {
                        AddNewUser(user);
                    }
                }
                else
                {
                    // For an existing domain user, only the group is written back to the config's
                    // instance.
                    Config.GetUserById(User.Id).Group = User.Group;
                }
            }
            else
            {
                User.Name = Name;
                User.Comment = Comment;

                // The typed password is applied only when its hash differs from the one loaded in
                // the constructor.
                if (_userPasswordHash != User.PassHash)
                {
                    User.ApplyPassword(_userPasswordNoHash);
                }

                if (IsNewUser)
                {
                    Config.AddUser(User);
                }
                else
                {
                    // Updates the instance held by the config, which may be a different object
                    // from User.
                    Config.GetUserById(User.Id).Group = User.Group;
                    Config.GetUserById(User.Id).Name = User.Name;
                    Config.GetUserById(User.Id).PassHash = User.PassHash;
                }
            }

            // The editor close is raised before OnAdding.
            OnCloseEditor?.Invoke();
            OnAdding?.Invoke();
        }

        private void InitAd()
        {
            AdEditor = new ActiveDirectory.SelectDomainUserWindow();
            // The selector view serves as the credentials provider for its own view model.
            _selectDomainUserViewModel = new ActiveDirectory.SelectDomainObjectsViewModel((ActiveDirectory.ICredentialsProvider)AdEditor);
            AdEditor.DataContext = _selectDomainUserViewModel;
        }

        private void AddNewUser(User user)
        {
            // Falls back to the config's first group when none is selected.
            user.Group = SelectedUserGroup ?? Config.UserGroups.FirstOrDefault();

            try
            {
                Config.AddUser(user);
            }
            catch (Exception e)
            {
                // The failure is logged and swallowed, so the save loop goes on to add the
                // remaining selected users.
                CommonConfig.CommonConfigLogger.LogDebugException(e, "Ошибка при создании пользователя");
            }
        }
    }
}
