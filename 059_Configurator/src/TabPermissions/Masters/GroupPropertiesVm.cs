/*
 * Edits the name, comment and category of one UserGroup and writes them back into it, checking the
 * name against the other groups in a CommonConfig. Setting GroupName stores the text and then
 * recomputes ErrorState. Setting Category saves at once and then raises CategoryChanged with the
 * edited group. When given a group, the constructor seeds these properties through their setters,
 * so validation and one save already run inside it, before any handler can subscribe.
 */
using System;
using Gardalor.Config;
using GUISDK.Helpers;
using System.Linq;
using Localization.Strings.Configurator;

namespace Configurator.TabPermissions.Masters
{
    class GroupPropertiesVm: BaseViewModel, IStage
    {
        public event EventHandler<UserGroup> CategoryChanged;

        /// <summary>
        /// SaveChanges dereferences this field, so a save needs a non-null group.
        /// </summary>
        private readonly UserGroup _currentGroup;
        private readonly CommonConfig _config;
        private readonly DisabledFeaturesInfo _disabledFeaturesInfo;

        public bool IsStageChecked
        {
            get { return NotifyPropertyGet(() => IsStageChecked); }
            set { NotifyPropertySet(() => IsStageChecked, value); }
        }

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
                // The value is stored before it is checked, so an invalid name stays in GroupName
                // and SaveChanges still writes it; ErrorState is the only signal.
                NotifyPropertySet(() => GroupName, value);

                // Checks stop at the first hit, in this order: blank, duplicate, invalid
                // characters. A whitespace-only name such as "  " reports EmptyName.
                if (String.IsNullOrWhiteSpace(GroupName))
                {
                    ErrorState = ErrorState.EmptyName;
                    return;
                }

                // The group's own Id is excluded, so keeping its current name is not a duplicate.
                // Names compare with ==, so "Admins" and "admins" count as different names.
                if (_config.UserGroups.Any(a => a.Name == GroupName && a.Id != _currentGroup.Id))
                {
                    ErrorState = ErrorState.NameAlreadyExist;
                    return;
                }
                if (GroupName.HasInvalidPathCharacters())
                {
                    ErrorState = ErrorState.InvalidCharactersInName;
                    return;
                }
                ErrorState = ErrorState.None;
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
                // Saving before the event means handlers see the group flags already updated for
                // the new category.
                NotifyPropertySet(() => Category, value);
                SaveChanges();
                CategoryChanged?.Invoke(this, _currentGroup);
            }
        }

        public bool CategoryVisibility
        {
            get { return !_disabledFeaturesInfo.IsConfigRightDisabled; }
        }
        
        public GroupPropertiesVm(UserGroup currentGroup, CommonConfig config, DisabledFeaturesInfo disabledFeaturesInfo)
        {
            _currentGroup = currentGroup;
            _disabledFeaturesInfo = disabledFeaturesInfo;
            _config = config;
             
            // Name holds a localized caption picked by IsConfigRightDisabled, not the group's
            // name, which lives in GroupName.
            Name = disabledFeaturesInfo.IsConfigRightDisabled ? PermissionsEditor.GroupSettings : PermissionsEditor.NameAndRole;
            if (currentGroup != null)
            {
                GroupName = currentGroup.Name;
                Comment = currentGroup.Comment;

                // Assigning Category here runs SaveChanges. When the config right is enabled, a
                // non-operator group is written back as junior administrator, with
                // CanAccessNewCamera set to false.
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

        public void SaveChanges()
        {
            _currentGroup.Name = GroupName;
            _currentGroup.Comment = Comment;
            if (!_disabledFeaturesInfo.IsConfigRightDisabled)
            {
                switch (Category)
                {
                    // Operator leaves CanAccessNewCamera as it was; only the junior administrator
                    // case forces it off.
                    case GroupCategory.JuniorAdmininstartor:
                        _currentGroup.CanConfigure = true;
                        _currentGroup.FullConfigAccess = true;
                        _currentGroup.CanAccessNewCamera = false;
                        break;
                    case GroupCategory.Operator:
                        _currentGroup.CanConfigure = false;
                        _currentGroup.FullConfigAccess = false;
                        break;
                }
            }
        }

        public void Reinitialize()
        {
            
        }
    }
}
