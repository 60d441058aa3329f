using System;
using GUISDK;

namespace Configurator.TabPermissions
{
    /// <summary>A group or a user in the users and groups tree, with what the info rows show of it.</summary>
    internal class UsersAndGroupsTreeViewModel : TreeViewModel
    {
        public UsersAndGroupsTreeViewModel(TreeItemType treeItemType, Guid id, string name) : base(treeItemType)
        {
            Id = id;
            Name = name;
        }

        public Guid Id { get; }

        public bool IsGroup => TreeItemType == TreeItemType.Group;

        public string GroupName { get; set; }

        public string CreationDate { get; set; }

        public string Comment { get; set; }

        public bool IsAdmin { get; set; }

        public bool IsJuiniorAdmin { get; set; }

        /// <summary>True when the licence has no junior administrators: no role row is shown.</summary>
        public bool IsJuniorAdminDisabled { get; set; }

        public bool CanDeleteUser
        {
            get { return NotifyPropertyGet(() => CanDeleteUser); }
            set { NotifyPropertySet(() => CanDeleteUser, value); }
        }

        public bool CanEditUser
        {
            get { return NotifyPropertyGet(() => CanEditUser); }
            set { NotifyPropertySet(() => CanEditUser, value); }
        }
    }
}
