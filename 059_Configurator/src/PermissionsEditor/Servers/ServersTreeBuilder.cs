/*
 * Builds the server permission tree for the selected user group and saves the checked servers back
 * into the config. CreateTree returns a flat list of disabled-for-edit items in read-only mode.
 * Otherwise it returns an "all servers" header with one child per server. Each item starts checked
 * when the group already has that server. SaveChanges applies role rules first: admin groups get
 * every server and operator groups end with none, whatever is checked. Other groups get exactly
 * the checked servers.
 */
using Gardalor.Config;
using Gardalor.GUI;
using System;
using System.Collections.Generic;

namespace Configurator.PermissionsEditor.Servers
{
    public class ServersTreeBuilder : ITreeBuilder
    {
        private readonly GUISDK.Helpers.ISelectedItemProvider _selectedGroupIdProvider;
        private readonly CommonConfig _config;
        private readonly bool _isReadOnly;
        
        public ServersTreeBuilder(GUISDK.Helpers.ISelectedItemProvider selectedGroupIdProvider, CommonConfig config, bool isReadOnly)
        {
            _selectedGroupIdProvider = selectedGroupIdProvider;
            _config = config;
            _isReadOnly = isReadOnly;
        }

        public List<SimpleTreeItem> CreateTree()
        {
            List<SimpleTreeItem> result;
            Guid groupId = _selectedGroupIdProvider.Id;
            // The read-only flag passed at construction decides the shape of the tree for the
            // whole lifetime of the builder.
            if (_isReadOnly)
            {
                result = CreateReadOnlyTree(groupId, _config);
            }
            else
            {
                result = CreateEditableTree(groupId, _config);
            }
            return result;
        }

        public void SaveChanges(List<SimpleTreeItem> checkedItems)
        {
            Guid groupId = _selectedGroupIdProvider.Id;
            SaveChanges(checkedItems, _config, groupId);
        }

        private List<SimpleTreeItem> CreateEditableTree(Guid currentGroupId, CommonConfig config)
        {
            List<SimpleTreeItem> root = new List<SimpleTreeItem>();

            // The header has no server attached, which the SaveChanges cast relies on to tell it
            // apart from server items.
            var all = new ServersTreeItem(null, false, true, null, Localization.Strings.Configurator.PermissionsEditor.AllServers, true);
            root.Add(all);

            foreach (var server in config.Servers)
            {
                // Each label is the name followed by the Ip in parentheses; for example, a server
                // named Main with Ip X shows as "Main (X)".
                string text = string.Format("{0} ({1})", server.Name, server.Ip);
                var check = config.UserGroupHasSecServer(currentGroupId, server.Id);

                // Editable items are created with isReadOnly false directly, because this path
                // runs only when the builder is not read-only.
                var item = new ServersTreeItem(server, false, true, null, text, all, false);
                all.Items.Add(item);
                item.IsChecked = check;
            }

            return root;
        }

        /// <summary>
        /// Without the header, each server becomes a top-level item with no parent.
        /// </summary>
        private List<SimpleTreeItem> CreateReadOnlyTree(Guid currentGroupId, CommonConfig config)
        {
            List<SimpleTreeItem> root = new List<SimpleTreeItem>();

            foreach (var server in config.Servers)
            {
                string text = string.Format("{0} ({1})", server.Name, server.Ip);
                var check = config.UserGroupHasSecServer(currentGroupId, server.Id);

                var item = new ServersTreeItem(server, true, true, null, text, null, false);
                root.Add(item);
                item.IsChecked = check;
            }

            return root;
        }

        private void SaveChanges(List<SimpleTreeItem> items, CommonConfig config, Guid currentGroupId)
        {
            var group = config.GetGroupById(currentGroupId);
            var servers = config.Servers;
            // Admin groups are given every server and the checked list is ignored.
            if (group.IsAdmin)
            {
                foreach (var server in servers)
                {
                    config.AllowServer(currentGroupId, server.Id);
                }
                return;
            }
            // Everything is forbidden before the checked servers are allowed again, so unchecked
            // servers lose access.
            foreach (var server in servers)
            {
                config.ForbidServer(currentGroupId, server.Id);
            }
            // Operator groups stop here, with every server forbidden and CanConfigureServers left
            // unchanged.
            if (group.IsOperator)
            {
                return;
            }
            // Any entry in the list counts, header included, so a list holding only the header
            // still sets the flag to true.
            group.CanConfigureServers = items.Count != 0;
            foreach (var item in items)
            {
                var curServer = item as ServersTreeItem;
                if (curServer != null)
                {
                    config.AllowServer(currentGroupId, curServer.Server.Id);
                }
            }
        }
    }
}
