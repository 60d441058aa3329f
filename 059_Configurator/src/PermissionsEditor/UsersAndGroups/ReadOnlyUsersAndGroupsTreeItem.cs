/*
 * View model for one row in a read-only tree of users and groups. Each item carries display data,
 * its child items, and optional edit and copy commands. Whether those commands can run depends on
 * the license and on whether the row is an admin group. Selecting an item invokes the
 * ItemWasSelected callback, which a container can hook to react to selection.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Gardalor.Config;
using Gardalor.GUI;
using GUISDK.Helpers;

namespace Configurator.PermissionsEditor.UsersAndGroups
{
    public class ReadOnlyUsersAndGroupsTreeItem : BaseViewModel
    {
        /// <summary>
        /// Public delegate field, not an event: any holder may assign or replace it, and it is
        /// invoked only when IsSelected is set to true.
        /// </summary>
        public Action<ReadOnlyUsersAndGroupsTreeItem> ItemWasSelected;

        public ObservableCollection<ReadOnlyUsersAndGroupsTreeItem> Items
        {
            get => NotifyPropertyGet(() => Items);
            private set => NotifyPropertySet(() => Items, value);
        }

        public bool IsSelected
        {
            get => NotifyPropertyGet(() => IsSelected);
            set
            {
                // The callback fires after the stored value is updated, on every assignment of
                // true, even if the item was already selected, so a handler reading IsSelected
                // sees true.
                NotifyPropertySet(() => IsSelected, value);
                if (value == true)
                    RaiseItemWasSelectedEvent();
            }
        }

        public bool IsExpanded
        {
            get => NotifyPropertyGet(() => IsExpanded);
            set => NotifyPropertySet(() => IsExpanded, value);
        }

        public String Name
        {
            get => NotifyPropertyGet(() => Name);
            private set => NotifyPropertySet(() => Name, value);
        }

        public bool IsGroup
        {
            get => NotifyPropertyGet(() => IsGroup);
            private set => NotifyPropertySet(() => IsGroup, value);
        }

        public string Comment
        {
            get => NotifyPropertyGet(() => Comment);
            set => NotifyPropertySet(() => Comment, value);
        }

        public string CreationDate
        {
            get => NotifyPropertyGet(() => CreationDate);
            set => NotifyPropertySet(() => CreationDate, value);
        }


        /// <summary>
        /// The constructors never set Group. It must be assigned for group rows when the license is
        /// not pro, because CanExecuteEditOrCopyCommand then reads Group.IsAdmin.
        /// </summary>
        public UserGroup Group
        {
            get => NotifyPropertyGet(() => Group);
            set => NotifyPropertySet(() => Group, value);
        }
        
        public ICommand EditCommand
        {
            get => NotifyPropertyGet(() => EditCommand);
            set => NotifyPropertySet(() => EditCommand, value);
        }

        public ICommand CopyGroupCommand
        {
            get => NotifyPropertyGet(() => CopyGroupCommand); 
            set => NotifyPropertySet(() => CopyGroupCommand, value);
        }

        public bool IsBlocked
        {
            get => NotifyPropertyGet(() => IsBlocked); 
            set => NotifyPropertySet(() => IsBlocked, value);
        }

        public bool IsInternal
        {
            get => NotifyPropertyGet(() => IsInternal);
            set => NotifyPropertySet(() => IsInternal, value);
        }

        public Guid Id { get; }

        protected ReadOnlyUsersAndGroupsTreeItem(string name, Guid id, bool isGroup, string comment,
            Action<object> editAction, Action<object> copyGroupAction, bool isBlocked, IDisabledFeaturesInfo disabledFeaturesInfo, bool isInternal)
        {
            this.Items = new ObservableCollection<ReadOnlyUsersAndGroupsTreeItem>();

            this.Name = name;
            this.Id = id;
            this.IsGroup = isGroup;
            this.IsBlocked = isBlocked;
            _disabledFeaturesInfo = disabledFeaturesInfo;
            this.IsInternal = isInternal;
            Comment = comment;
            // A null action leaves the matching command unassigned.
            if (editAction != null)
                EditCommand = new RelayCommand(editAction, obj => CanExecuteEditOrCopyCommand);

            if (copyGroupAction != null)
                CopyGroupCommand = new RelayCommand(copyGroupAction, obj => CanExecuteEditOrCopyCommand);
        }

        /// <summary>
        /// Public entry point with isGroup and isBlocked defaulting to false, so plain user rows
        /// need only the leading arguments.
        /// </summary>
        public ReadOnlyUsersAndGroupsTreeItem(string name, Guid id, string comment, 
            Action<object> editAction, Action<object> copyGroupAction,
            IDisabledFeaturesInfo disabledFeaturesInfo, bool isInternal, bool isGroup = false, bool isBlocked = false) 
            : this(name, id, isGroup, comment, editAction, copyGroupAction, isBlocked, disabledFeaturesInfo, isInternal)
        {
        }

        public bool IsJuniorAdminDisabled => _disabledFeaturesInfo.IsProLicense();

        private readonly IDisabledFeaturesInfo _disabledFeaturesInfo;

        /// <summary>
        /// Short-circuit order matters: a pro license or a non-group row allows edit and copy
        /// without touching Group. Example: with a non-pro license, a group row whose Group.IsAdmin
        /// is true gives false, so admin groups cannot be edited or copied there.
        /// </summary>
        public bool CanExecuteEditOrCopyCommand =>
            _disabledFeaturesInfo.IsProLicense() || IsGroup == false || !Group.IsAdmin;

        private void RaiseItemWasSelectedEvent()
        {
            ItemWasSelected?.Invoke(this);
        }
    }
}
