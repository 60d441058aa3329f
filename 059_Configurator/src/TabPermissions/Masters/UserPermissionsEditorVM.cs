/*
 * Edits one user in a dialog and writes the result into the shared CommonConfig on OK. The user is
 * either a local account with a name and password, or one or more domain accounts picked through
 * an embedded directory browser. The constructor snapshots the incoming User, fills the bindable
 * fields, and treats the user as new when its Id is not found in the config. Name changes are
 * validated on every set, and password changes arrive from a child dialog and are only hashed here
 * until save. CanProcessOk gates the OK button, TryProcessOkAsync commits through SaveUserAndClose
 * and raises UserAdded or UserEdited, and TryProcessCancel restores the snapshot for existing
 * users.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Input;
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using Configurator.SettingsValidator;
using Configurator.TabPermissions.ActiveDirectory.ViewModel;
using Configurator.TabPermissions.ActiveDirectory.Views;
using GUISDK.GuiEngine;
using GUISDK.Helpers;
using Localization.Strings.Configurator;

namespace Configurator.TabPermissions.Masters
{
    [View(typeof(UserPermissionsEditorView))]
    internal class UserPermissionsEditorVm : ViewModelWithOkCancelOptions
    {
        [InjectableField] private readonly IWindowPresenter _windowPresenter;
        [InjectableField] private readonly IUserAuthenticationService _userAuthenticationService;
        private readonly IDisabledCameraFeaturesReadonlyInfo _disabledFeaturesInfo;
        /// <summary>
        /// Copy of the user as it was when the dialog opened, Id included. It keeps the user from
        /// clashing with its own name in the duplicate check, and it is used to restore the edited
        /// User on cancel.
        /// </summary>
        private readonly User _originalUser;
        /// <summary>
        /// Created only by InitAd, so it stays null for existing users and for new users that never
        /// switch to domain mode. Code that reads it must be on the new-user domain path.
        /// </summary>
        private SelectDomainObjectsViewModel _selectDomainUserViewModel;
        /// <summary>
        /// Plain-text password from the change-password dialog, kept until save so it can be passed
        /// to User.ApplyPassword.
        /// </summary>
        private string _userPasswordNoHash;
        /// <summary>
        /// Hash of the current password choice. It starts as the stored PassHash and is compared
        /// with it on save to tell whether the password changed.
        /// </summary>
        private string _userPasswordHash;
        private readonly CommonConfig _config;
        public bool IsDomainMode
        {
            get { return NotifyPropertyGet(() => IsDomainMode); }
            set
            {
                NotifyPropertySet(() => IsDomainMode, value);
                // The directory editor is built once, only for a new user, and only when domain
                // mode is switched on. An existing domain user keeps its identity and can only
                // change group.
                if (!IsDomainMode || AdEditor != null || !IsNewUser)
                {
                    return;
                }
                InitAd();
            }
        }

        public bool IsDomainModeEnabled { get; }

        public bool IsNewUser { get; }

        public UserControl AdEditor
        {
            get { return NotifyPropertyGet(() => AdEditor); }
            set { NotifyPropertySet(() => AdEditor, value); }
        }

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

        public ICommand ChangePasswordCommand { get; }

        public string Name
        {
            get { return NotifyPropertyGet(() => Name); }
            set
            {
                NotifyPropertySet(() => Name, value);
                // The checks run in a fixed order and the first match wins: an empty or whitespace
                // name, then a clash with another user of the same kind (local or external) whose
                // Id differs, then invalid characters. A local user may therefore share a name
                // with a domain user.
                if (string.IsNullOrWhiteSpace(Name))
                {
                    ErrorState = ErrorState.EmptyName;
                }
                else if (_config.Users.Any(a => a.Name == Name && a.Id != _originalUser.Id && a.IsExternal == _originalUser.IsExternal))
                {
                    ErrorState = ErrorState.NameAlreadyExist;
                }
                else if (Name.IsContainsInvalidCharacters())
                {
                    ErrorState = ErrorState.InvalidCharactersInName;
                }
                else
                {
                    ErrorState = ErrorState.None;
                }
            }
        }

        /// <summary>
        /// Hides the base member with a notifying property, so bindings and CanProcessOk see this
        /// value.
        /// </summary>
        public new ErrorState ErrorState
        {
            get { return NotifyPropertyGet(() => ErrorState); }
            set { NotifyPropertySet(() => ErrorState, value); }
        }

        public UserGroup SelectedUserGroup
        {
            // Reads straight from User.Group, so the setter changes the edited User at once rather
            // than on save. Cancel relies on the snapshot to undo this.
            get { return User.Group; }
            set
            {
                NotifyPropertySet(() => SelectedUserGroup, value);
                User.Group = value;
            }
        }

        public bool IsUserBlockingEnabled { get; }

        public ObservableCollection<UserGroup> UserGroups { get; }

        public string UserPasswordNoHash
        {
            set
            {
                _userPasswordNoHash = value;
                // Setting a new plain password rehashes it, which in turn refreshes
                // PasswordToLock.
                UserPasswordHash = MD5Helper.MD5HashWithCheckEmpty(value);
            }
        }

        private string UserPasswordHash
        {
            set
            {
                _userPasswordHash = value;
                // Shows at most the first six characters of the hash. For example, a hash starting
                // "a1b2c3d4" yields "a1b2c3", and a hash of six characters or fewer is shown
                // whole.
                PasswordToLock = _userPasswordHash.Length > 6 ? _userPasswordHash.Substring(0, 6) : _userPasswordHash;
            }
        }

        public string PasswordToLock
        {
            get { return NotifyPropertyGet(() => PasswordToLock); }
            set { NotifyPropertySet(() => PasswordToLock, value); }
        }

        public UserPermissionsEditorVm(CommonConfig config, User user, IDisabledCameraFeaturesReadonlyInfo disabledFeaturesInfo, string title, UserGroup userGroup = null) : base(title)
        {
            // The snapshot must be taken before any field is bound, because the group setter
            // writes into User directly.
            _originalUser = new User();
            _originalUser.CopyWithId(user);
            _disabledFeaturesInfo = disabledFeaturesInfo;
            _config = config;
            User = user;
            // Blocking is offered only when the feature is not disabled, someone is signed in, and
            // the edited user is not the signed-in one. This stops a user from blocking
            // themselves.
            IsUserBlockingEnabled = !_disabledFeaturesInfo.GetIsUserBlockingDisabled() && _userAuthenticationService.CurrentUser != null &&
                                   _userAuthenticationService.CurrentUser.Id != user.Id;
            ChangePasswordCommand = new RelayCommand(ChangePassword);
            Comment = user.Comment;
            OriginalUserName = user.DisplayName;
            // Assigning Name runs the validation, so ErrorState is correct when the dialog first
            // shows.
            Name = user.DisplayName;
            // Starts PasswordToLock from the stored hash.
            UserPasswordHash = user.PassHash;
            var groups = config.UserGroups.ToList();
            var sortedGroups = GetSortedGroups(groups);
            UserGroups = new ObservableCollection<UserGroup>(sortedGroups);
            // A group is preselected only when one is passed in, matched by Id against the sorted
            // list. If no group has that Id, the result is null, which leaves OK disabled.
            if (userGroup != null)
            {
                SelectedUserGroup = UserGroups.FirstOrDefault(a => a.Id == userGroup.Id);
            }
            // A user whose Id is not yet in the config is treated as new. This must be known
            // before IsDomainMode is set below.
            var existsUser = config.GetUserById(user.Id);
            if (existsUser == null)
            {
                IsNewUser = true;
            }
            IsDomainModeEnabled = !disabledFeaturesInfo.GetIsActiveDirectoryDisabled();
            // Set last because the IsDomainMode setter reads IsNewUser and AdEditor. Setting it
            // earlier would decide the directory editor setup on incomplete state.
            IsDomainMode = user.IsExternal;
        }

        /// <summary>
        /// Raised with the Id of each user added or edited during save. In domain mode UserAdded
        /// can fire several times, once per selected account.
        /// </summary>
        public event Action<Guid> UserAdded;
        public event Action<Guid> UserEdited;

        private IEnumerable<UserGroup> GetSortedGroups(List<UserGroup> groups)
        {
            // When group access is disabled, all groups are sorted by name. Otherwise admin groups
            // come first in config order, followed by the rest by name. For example, Viewers,
            // Admins and Operators, where only Admins is an admin group, become Admins, Operators,
            // Viewers.
            if (_disabledFeaturesInfo.GetIsUserGroupAccessDisabled())
            {
                return groups.OrderBy(group => group.Name);
            }
            var adminGroups = groups.Where(group => group.IsAdmin).ToList();
            var notAdminGroups = groups.Except(adminGroups).OrderBy(group => group.Name);
            var sorted = new List<UserGroup>();
            sorted.AddRange(adminGroups);
            sorted.AddRange(notAdminGroups);
            return sorted;
        }

        private void ChangePassword(object o)
        {
            // The button reads as adding a password when there is no current hash prefix, and as
            // changing it otherwise.
            var buttonCaption = string.IsNullOrEmpty(PasswordToLock) ? PermissionsEditor.AddPassword : PermissionsEditor.ChangePasswordAction;
            var changeUserPasswordVm = new ChangeUserPasswordVm(new PasswordValidator(), buttonCaption);
            // The new password is only held in this view model; it reaches the User when OK is
            // pressed in this dialog.
            changeUserPasswordVm.NewPasswordNoHash += newPasswordNoHash =>
            {
                UserPasswordNoHash = newPasswordNoHash;
            };
            var changeUserPassWindowOptions = new WindowPresenterOptions(false, default(WindowBottomButtons), default(WindowPresenterColorScheme), true);
            _windowPresenter.ShowOkCancel(changeUserPasswordVm, changeUserPassWindowOptions);
        }

        private void SaveUserAndClose()
        {
            // The comment is copied in both modes, before branching.
            User.Comment = Comment;
            if (IsDomainMode)
            {
                if (IsNewUser)
                {
                    // Each account picked in the directory browser becomes its own user. The User
                    // passed to the constructor is not itself added in this branch.
                    foreach (var user in _selectDomainUserViewModel.GetSelectedObjects())
                    {
                        AddNewUser(user);
                    }
                }
                else
                {
                    // For an existing domain user, only the group is written back to the stored
                    // user.
                    var configUser = _config.GetUserById(User.Id);
                    configUser.Group = User.Group;
                    UserEdited?.Invoke(User.Id);
                }
            }
            else
            {
                User.Name = Name;
                // The password is applied only when the dialog changed the hash away from the
                // stored one. An untouched password leaves PassHash as it was.
                if (_userPasswordHash != User.PassHash)
                {
                    User.ApplyPassword(_userPasswordNoHash);
                }
                if (IsNewUser)
                {
                    // A new local user is added to the config before UserAdded fires, so handlers
                    // can find it by Id.
                    _config.AddUser(User);
                    UserAdded?.Invoke(User.Id);
                }
                else
                {
                    // An existing local user is updated field by field on the config's own
                    // instance, then UserEdited fires.
                    var configUser = _config.GetUserById(User.Id);
                    configUser.Group = User.Group;
                    configUser.Name = User.Name;
                    configUser.PassHash = User.PassHash;
                    configUser.Comment = User.Comment;
                    UserEdited?.Invoke(User.Id);
                }
            }
        }

        private void InitAd()
        {
            AdEditor = new SelectDomainUserWindow();
            // The editor window itself supplies credentials to the selection view model, so it
            // must implement ICredentialsProvider or this cast throws.
            _selectDomainUserViewModel = new SelectDomainObjectsViewModel((ICredentialsProvider)AdEditor);
            AdEditor.DataContext = _selectDomainUserViewModel;
        }

        private void AddNewUser(User user)
        {
            // Falls back to the first group in the config when none is selected; CanProcessOk
            // normally ensures one is selected.
            user.Group = SelectedUserGroup ?? _config.UserGroups.FirstOrDefault();
            // A failure for one account is logged at debug level and skips only that account's
            // UserAdded. The loop in SaveUserAndClose goes on with the remaining accounts.
            try
            {
                _config.AddUser(user);
            }
            catch (Exception exc)
            {
                CommonConfig.CommonConfigLogger.LogDebugException(exc, "Error when creating a user");
                return;
            }
            UserAdded?.Invoke(user.Id);
        }

        protected override bool CanProcessOk(object o)
        {
            // Local mode needs a valid name and a group. An existing domain user needs only a
            // group. A new domain user needs at least one selected account and a group.
            if (!IsDomainMode) return ErrorState == ErrorState.None && SelectedUserGroup != null;
            
            if (IsNewUser == false)
            {
                return SelectedUserGroup != null;
            }

            return _selectDomainUserViewModel.GetSelectedObjects().Any() && SelectedUserGroup != null;
        }

        protected override Task<bool> TryProcessOkAsync()
        {
            // Saving is synchronous and always reports success, so the dialog closes after it.
            SaveUserAndClose();
            return Task.FromResult(true);
        }

        protected override bool TryProcessCancel()
        {
            // Only existing users are restored from the snapshot, which undoes the group and other
            // changes written directly into User. A new user is left as it is.
            if (IsNewUser == false)
            {
                User.CopyWithId(_originalUser);
            }
            return true;
        }
    }
}
