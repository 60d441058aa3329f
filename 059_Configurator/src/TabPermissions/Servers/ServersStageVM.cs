/*
 * Shows every configured server as a checkbox row for one user group, and writes the checked set
 * back as that group's server permissions. FillServersList sets the group and builds the rows,
 * Reinitialize rebuilds them for the same group, and SaveChanges commits. The save rules depend on
 * whether the group is an admin or operator group. Editable mode adds an "all servers" header row
 * at the top that shares the row collection.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Gardalor;
using Gardalor.Config;
using GUISDK.Helpers;

namespace Configurator.TabPermissions.Servers
{
    class ServersStageVm : BaseViewModel, IStage
    {
        private UserGroup _selectedGroup;
        private readonly CommonConfig _config;

        public ServersStageVm(bool isReadOnly, CommonConfig config)
        {
            _config = config;
            ServersVm = new ObservableCollection<ServerItemVm>();
            IsReadOnly = isReadOnly;
        }

        public ObservableCollection<ServerItemVm> ServersVm
        {
            get { return NotifyPropertyGet(() => ServersVm); }
            private set { NotifyPropertySet(() => ServersVm, value); }
        }

        public bool IsReadOnly
        {
            get { return NotifyPropertyGet(() => IsReadOnly); }
            private set { NotifyPropertySet(() => IsReadOnly, value); }
        }

        public string Name
        {
            get { return Localization.Strings.Configurator.PermissionsEditor.ServersStageName; }
        }

        public bool IsStageChecked
        {
            get { return NotifyPropertyGet(() => IsStageChecked); }
            set { NotifyPropertySet(() => IsStageChecked, value); }
        }

        public void FillServersList(UserGroup selectedGroup)
        {
            // A null group is ignored, keeping the previous group and rows.
            if (selectedGroup == null)
            {
                return;
            }
            _selectedGroup = selectedGroup;
            FillList();
        }

        public void SaveChanges()
        {
            var serversItemsSource = _config.Servers;
            
            // Admin groups are always granted every server, whatever the checkboxes show.
            if (_selectedGroup.IsAdmin)
            {
                foreach (var server in serversItemsSource)
                {
                    _config.AllowServer(_selectedGroup.Id, server.Id);
                }
                return;
            }
            // All other groups lose every server first, so only the checked rows below end up
            // allowed.
            foreach (var server in serversItemsSource)
            {
                _config.ForbidServer(_selectedGroup.Id, server.Id);
            }
            // Operator groups stop after the reset and keep no servers; their CanConfigureServers
            // is left untouched.
            if (_selectedGroup.IsOperator)
            {
                return;
            }
            // Any checked row makes the group able to configure servers. For example, with servers
            // A and B and only B checked, the group gets CanConfigureServers true and access to B
            // alone.
            _selectedGroup.CanConfigureServers = ((ServersVm.Count != 0) && ServersVm.Any(server => server.IsChecked == true));

            foreach (var item in ServersVm)
            {
                // The header row has no server and is skipped.
                if (item.IsChecked == true && !item.IsHeader)
                {
                    _config.AllowServer(_selectedGroup.Id, item.Server.Id);
                }
            }
        }

        public void Reinitialize()
        {
            FillList();
        }

        private void FillList()
        {
            ServersVm.Clear();

            var servers = _config.Servers;
            var colorIndex = 0;
            foreach (var server in servers)
            {
                // Row text is the server name followed by its Ip in parentheses. The row starts
                // checked if the group already has that server.
                var serverName = server.Name + " (" + server.Ip + ")";
                var isChecked = _config.UserGroupHasSecServer(_selectedGroup.Id, server.Id);
                var serverVm = new ServerItemVm(IsReadOnly, true, serverName, server) {IsChecked = isChecked};
                colorIndex = colorIndex == 0 ? 1 : 0;
                ServersVm.Add(serverVm);
            }

            // Read-only lists get no header, so rows cannot be toggled in bulk.
            if (IsReadOnly)
            {
                return;
            }
            var headerVm = new HeaderServerItemVm(ServersVm);
            ServersVm.Insert(0, headerVm);
        }
    }
}
