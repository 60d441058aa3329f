using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Sockets;
using System.Net;
using System.Threading.Tasks;
using Gardalor.ClientServer;
using Gardalor.Util;
using GUISDK.Helpers;

namespace Gardalor.GUI.Authentication
{
    /// <summary>
    /// Picks a server address: a server URL, offered from the sign-in history and the given URLs, or a
    /// host, offered from the network adapters of a server.
    /// </summary>
    public class ServerInfoVm : BaseViewModel
    {
        public ServerInfoVm(AuthHistoryController authHistoryController, List<string> availableServerUrls,
            bool isServerUrlEditable, bool isHostEditable, bool showAdapters, bool useAutoSearch)
        {
            IsServerUrlEditable = isServerUrlEditable;
            IsHostEditable = isHostEditable;
            ShowAdapters = showAdapters;
            UseAutoSearch = useAutoSearch;
            AdapterHosts = new ObservableCollection<string>();
            var urls = useAutoSearch ? authHistoryController.GetServerUrls().Concat(availableServerUrls) : availableServerUrls;
            AutoSearchUrls = new ObservableCollection<string>(urls.Distinct(StringComparer.OrdinalIgnoreCase));
        }

        public bool IsServerUrlEditable { get; }

        public bool IsHostEditable { get; }

        public bool ShowAdapters { get; }

        public bool UseAutoSearch { get; }

        /// <summary>The server URLs offered for ServerUrl.</summary>
        public ObservableCollection<string> AutoSearchUrls { get; }

        /// <summary>The hosts (adapter addresses) offered for ServerHost.</summary>
        public ObservableCollection<string> AdapterHosts { get; }

        public string ServerUrl
        {
            get { return NotifyPropertyGet(() => ServerUrl); }
            set { NotifyPropertySet(() => ServerUrl, value); }
        }

        public string ServerHost
        {
            get { return NotifyPropertyGet(() => ServerHost); }
            set { NotifyPropertySet(() => ServerHost, value); }
        }

        /// <summary>Takes the first offered URL, if any.</summary>
        public void SetFirstAutoSearchElem()
        {
            if (AutoSearchUrls.Count > 0)
            {
                ServerUrl = AutoSearchUrls[0];
            }
        }

        /// <summary>
        /// Asks the server at serverUrl for its network adapters and offers their addresses (IPv4
        /// first). The host of serverUrl is taken until the answer comes, and stays when the server
        /// doesn't answer.
        /// </summary>
        public async Task FillAdaptersListAsync(string serverUrl, NetworkProtocol networkProtocol, AuthInfo authInfo)
        {
            ServerHost = serverUrl.GetHostFromUrl();
            List<NetworkAdapterInfo> adapters;
            try
            {
                var request = new GetNetworkAdaptersRequest(new ServerUrls(serverUrl), authInfo);
                adapters = await Task.Run(() => ArchiveConnection.ExecuteRequest(request) as List<NetworkAdapterInfo>);
            }
            catch (Exception ex)
            {
                LoggerFactory.LogException(ex, "The network adapters of " + serverUrl + " could not be read");
                return;
            }
            if (adapters == null)
            {
                return;
            }
            var addresses = adapters.Where(adapter => adapter.IpAddresses != null).SelectMany(adapter => adapter.IpAddresses)
                .OrderBy(address => IsIpv4(address) ? 0 : 1).ToList();
            AdapterHosts.Clear();
            foreach (string address in addresses)
            {
                AdapterHosts.Add(address);
            }
            if (AdapterHosts.Count > 0)
            {
                ServerHost = AdapterHosts[0];
            }
        }

        private static bool IsIpv4(string address)
        {
            IPAddress parsed;
            return IPAddress.TryParse(address, out parsed) && parsed.AddressFamily == AddressFamily.InterNetwork;
        }
    }
}
