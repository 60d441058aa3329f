using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Gardalor.Config;
using Configurator.TabPermissions.SystemTree;
using GUISDK;
using Localization.Strings.Configurator;

namespace Configurator.TabPermissions
{
    /// <summary>
    /// Fills the users and groups tree under its root: a node per group (sorted as UserGroupComparer
    /// sorts) with a node per user of the group. It tells the editor which node got selected and which
    /// context menu action was chosen on which node.
    /// </summary>
    internal class UsersAndGroupsTreeBuilder
    {
        private readonly TreeViewModel _root;
        private readonly CommonConfig _config;
        private readonly IDisabledFeaturesInfo _disabledFeaturesInfo;

        public UsersAndGroupsTreeBuilder(TreeViewModel root, CommonConfig config, IDisabledFeaturesInfo disabledFeaturesInfo)
        {
            _root = root;
            _config = config;
            _disabledFeaturesInfo = disabledFeaturesInfo;
        }

        public event Action<ContextMenuActionWithInitiator> ContextMenuActionExecuted;

        public event Action<UsersAndGroupsTreeViewModel> SelectionChanged;

        public void Build()
        {
            _root.Children.Clear();
            foreach (UserGroup group in _config.UserGroups.OrderBy(group => group, new UserGroupComparer(_disabledFeaturesInfo)))
            {
                _root.Children.Add(CreateGroupNode(group));
            }
            SelectFirstGroup();
        }

        public void AddGroup(Guid groupId)
        {
            _root.Children.Add(CreateGroupNode(_config.GetGroupById(groupId)));
        }

        public void EditGroup(Guid groupId)
        {
            UsersAndGroupsTreeViewModel node = FindGroupNode(groupId);
            if (node == null)
                return;
            int index = _root.Children.IndexOf(node);
            _root.Children[index] = CreateGroupNode(_config.GetGroupById(groupId));
        }

        public void AddUser(Guid userId)
        {
            User user = _config.GetUserById(userId);
            FindGroupNode(user.Group.Id)?.Children.Add(CreateUserNode(user));
        }

        /// <summary>The user's node moves to the node of the group it now belongs to.</summary>
        public void EditUser(Guid userId)
        {
            foreach (TreeViewModel groupNode in _root.Children)
            {
                RemoveNode(groupNode, userId);
            }
            AddUser(userId);
        }

        public void RemoveUserTreeItem(Guid userId, Guid groupId)
        {
            UsersAndGroupsTreeViewModel groupNode = FindGroupNode(groupId);
            if (groupNode != null)
            {
                RemoveNode(groupNode, userId);
            }
        }

        public void RemoveGroupTreeItem(Guid groupId)
        {
            RemoveNode(_root, groupId);
        }

        public void SelectFirstGroup()
        {
            var first = _root.Children.OfType<UsersAndGroupsTreeViewModel>().FirstOrDefault();
            if (first == null)
                return;
            first.IsSelected = true;
            SelectionChanged?.Invoke(first);
        }

        private UsersAndGroupsTreeViewModel CreateGroupNode(UserGroup group)
        {
            var node = new UsersAndGroupsTreeViewModel(TreeItemType.Group, group.Id, group.Name)
            {
                GroupName = group.Name,
                Comment = group.Comment,
                IsAdmin = group.IsAdmin,
                IsJuiniorAdmin = group.IsJuniorAdmin,
                IsJuniorAdminDisabled = _disabledFeaturesInfo.IsConfigRightDisabled
            };
            AddMenu(node, ContextMenuAction.Edit, ContextMenuAction.Copy, ContextMenuAction.AddUser, ContextMenuAction.Delete);
            foreach (User user in _config.Users.Where(user => user.Group != null && user.Group.Id == group.Id).OrderBy(user => user.DisplayName))
            {
                node.Children.Add(CreateUserNode(user));
            }
            return node;
        }

        private UsersAndGroupsTreeViewModel CreateUserNode(User user)
        {
            TreeItemType type = user.IsUnionUser ? TreeItemType.UnionUser : user.IsExternal ? TreeItemType.ActiveDirectory : TreeItemType.User;
            var node = new UsersAndGroupsTreeViewModel(type, user.Id, user.DisplayName)
            {
                GroupName = user.Group.Name,
                CreationDate = user.CreationDateUtc == default(DateTime) ? string.Empty : user.CreationDateUtcInCurrentCulture,
                Comment = user.Comment,
                IsAdmin = user.Group.IsAdmin,
                IsJuiniorAdmin = user.Group.IsJuniorAdmin,
                IsJuniorAdminDisabled = _disabledFeaturesInfo.IsConfigRightDisabled
            };
            if (!user.IsUnionUser)
            {
                AddMenu(node, ContextMenuAction.Edit, ContextMenuAction.Delete);
            }
            return node;
        }

        private void AddMenu(UsersAndGroupsTreeViewModel node, params ContextMenuAction[] actions)
        {
            foreach (ContextMenuAction action in actions)
            {
                var item = ContextMenuItem.CreateContextMenuItem(MenuHeader(action), action);
                item.ActionExecuted += chosen => ContextMenuActionExecuted?.Invoke(new ContextMenuActionWithInitiator(node, chosen));
                node.ContextMenuItems.Add(item);
            }
            node.PropertyChanged += OnNodePropertyChanged;
        }

        private void OnNodePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var node = (UsersAndGroupsTreeViewModel)sender;
            if (e.PropertyName == nameof(TreeViewModel.IsSelected) && node.IsSelected)
            {
                SelectionChanged?.Invoke(node);
            }
        }

        private static string MenuHeader(ContextMenuAction action)
        {
            switch (action)
            {
                case ContextMenuAction.Edit:
                    return PermissionsEditor.EditMenuItem;
                case ContextMenuAction.Copy:
                    return PermissionsEditor.CopyMenuItem;
                case ContextMenuAction.AddUser:
                    return PermissionsEditor.AddUserMenuItem;
                default:
                    return PermissionsEditor.DeleteMenuItem;
            }
        }

        private UsersAndGroupsTreeViewModel FindGroupNode(Guid groupId)
        {
            return _root.Children.OfType<UsersAndGroupsTreeViewModel>().FirstOrDefault(node => node.Id == groupId);
        }

        private static void RemoveNode(TreeViewModel parent, Guid id)
        {
            List<UsersAndGroupsTreeViewModel> found = parent.Children.OfType<UsersAndGroupsTreeViewModel>().Where(node => node.Id == id).ToList();
            foreach (UsersAndGroupsTreeViewModel node in found)
            {
                parent.Children.Remove(node);
            }
        }
    }
}
