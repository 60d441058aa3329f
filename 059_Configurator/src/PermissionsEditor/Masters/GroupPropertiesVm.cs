/*
 * Holds one user group's general settings (name, comment and category) and writes them into that
 * group. Setting GroupName validates the name and updates ErrorState, which GroupsEditorVm uses to
 * enable saving. Setting Category saves at once and raises CategoryChanged, so the editor can show
 * or hide its configure stages. SaveChanges copies the name and comment and, unless only the super
 * admin is enabled, turns the category into rights flags.
 */
using System;
using System.Linq;
using Gardalor.Config;
using Gardalor.GUI;
using GUISDK.Helpers;
using PermissionsEditorStrings = Localization.Strings.Configurator.PermissionsEditor;

namespace Configurator.PermissionsEditor.Masters
{
    public class GroupPropertiesVm : BaseViewModel, IStage
    {
        private readonly UserGroup _currentGroup;
        private readonly CommonConfig _config;
        private readonly DisabledFeaturesInfo _disabledFeaturesInfo;

        /// <summary>
        /// Raised with the edited group after every Category set, including the one in the
        /// constructor, which runs before any handler can be attached.
        /// </summary>
        public event EventHandler<UserGroup> CategoryChanged;
        public bool IsStageChecked
        {
            get { return NotifyPropertyGet(() => IsStageChecked); }
            set { NotifyPropertySet(() => IsStageChecked, value); }
        }

        /// <summary>
        /// Stage title shown in the wizard, chosen in the constructor from OnlySuperAdmin.
        /// </summary>
        public string Name
        {
            get { return NotifyPropertyGet(() => Name); }
            private set { NotifyPropertySet(() => Name, value); }
        }

        public ErrorState ErrorState
        {
            get { return NotifyPropertyGet(() => ErrorState); }
            set { NotifyPropertySet(() => ErrorState, value); }
        }

        public string GroupName
        {
            get { return NotifyPropertyGet(() => GroupName); }
            set
            {
                NotifyPropertySet(() => GroupName, value);

                // Validation runs after the value is stored. Names are compared with ==, so case
                // matters, and the group's own Id is skipped: with another group named "Guards",
                // typing "Guards" gives NameAlreadyExist while "guards" gives None, and keeping a
                // group's own current name also gives None.
                if (string.IsNullOrEmpty(GroupName))
                {
                    ErrorState = ErrorState.EmptyName;
                }
                else if (_config.UserGroups.Any(a => a.Name == GroupName && a.Id != _currentGroup.Id))
                {
                    ErrorState = ErrorState.NameAlreadyExist;
                }
                else
                {
                    ErrorState = ErrorState.None;
                }
            }
        }

        public string Comment
        {
            get { return NotifyPropertyGet(() => Comment); }
            set { NotifyPropertySet(() => Comment, value); }
        }

        public GroupCategory Category
        {
            get { return NotifyPropertyGet(() => Category); }
            set
            {
                // Saving on every set writes the name, comment and the category's flags into the
                // group before CategoryChanged is raised, so handlers see the updated group.
                NotifyPropertySet(() => Category, value);
                SaveChanges();
                CategoryChanged?.Invoke(this, _currentGroup);
            }
        }
        
        /// <summary>
        /// Computed on every read; the category choice is hidden when only the super admin is
        /// enabled, which matches SaveChanges leaving the rights flags alone in that case.
        /// </summary>
        public bool CategoryVisibility => !_disabledFeaturesInfo.OnlySuperAdmin();

        public GroupPropertiesVm(UserGroup currentGroup, CommonConfig config, DisabledFeaturesInfo disabledFeaturesInfo)
        {
            _currentGroup = currentGroup;
            _disabledFeaturesInfo = disabledFeaturesInfo;
            _config = config;
            Name = disabledFeaturesInfo.OnlySuperAdmin() ? PermissionsEditorStrings.GroupSettings : PermissionsEditorStrings.NameAndRole;

            // With a null group nothing is loaded, so GroupName, Comment and Category keep their
            // defaults and ErrorState is never set.
            if (currentGroup != null)
            {
                GroupName = currentGroup.Name;
                Comment = currentGroup.Comment;

                // Setting Category here runs its setter, so constructing the stage already writes
                // into the group: for a non-operator group with the category shown, CanConfigure
                // and FullConfigAccess become true and CanAccessNewCamera false.
                if (currentGroup.IsOperator)
                {
                    Category = GroupCategory.Operator;
                }
                else
                {
                    Category = GroupCategory.JuniorAdmininstartor;
                }
            }
        }

        /// <summary>
        /// Called by the Category setter and by the editor when leaving this stage or saving.
        /// </summary>
        public void SaveChanges()
        {
            _currentGroup.Name = GroupName;
            _currentGroup.Comment = Comment;

            if (!_disabledFeaturesInfo.OnlySuperAdmin())
            {
                // Operator leaves CanAccessNewCamera as it was; any other category changes no
                // flags.
                if (Category == GroupCategory.JuniorAdmininstartor)
                {
                    _currentGroup.CanConfigure = true;
                    _currentGroup.FullConfigAccess = true;
                    _currentGroup.CanAccessNewCamera = false;
                }
                else if (Category == GroupCategory.Operator)
                {
                    _currentGroup.CanConfigure = false; 
                    _currentGroup.FullConfigAccess = false;
                }
            }
        }

        /// <summary>
        /// Nothing to refresh, since the values are loaded only in the constructor.
        /// </summary>
        public void Reinitialize()
        {
        }
    }
}
