using System;
using System.Linq;
using Configurator.TabServers.ListServers;
using Configurator.TabServers.MultiServerInfo;
using Configurator.TabServers.OneServerInfo;
using GUISDK.Helpers;

namespace Configurator.TabServers
{
    /// <summary>
    /// The servers tab: the servers list on the left and, on the right, the chosen server's info or,
    /// for the list's header, the settings of all servers. It polls the servers' states while it
    /// lives and passes the choices and changes between its parts; dispose to stop.
    /// </summary>
    internal class MainServerVm : BaseViewModel, IDisposable
    {
        private readonly ServersListModel _serversListModel;

        public MainServerVm(IServersViewModelsFactory serversViewModelsFactory)
        {
            ServersListVm = serversViewModelsFactory.CreateServersListVm();
            SelectedServerInfoVm = serversViewModelsFactory.CreateSelectedServerInfoVm();
            SelectedMultiServerInfoVm = serversViewModelsFactory.CreateSelectedMultiServerInfoVm();
            _serversListModel = serversViewModelsFactory.CreateServersListModel();

            _serversListModel.StorageIdChanged += ServersListVm.OnStorageIdWasChanged;
            _serversListModel.ServerUpdatingStatusChanged += ServersListVm.OnServerUpdatingStatusChanged;
            _serversListModel.FullServerStateChanged += ServersListVm.OnFullServerStateChanged;
            ServersListVm.SelectedServerChanged += OnSelectedServerChanged;
            ServersListVm.EditingStarted += SelectedServerInfoVm.OnEditingStarted;
            ServersListVm.ServerStateChanged += SelectedServerInfoVm.UpdateServerInfo;
            SelectedServerInfoVm.CameraChanged += channelId => CameraChanged?.Invoke(channelId);
            SelectedServerInfoVm.NewLicenseKeyWasInstalled += OnNewLicenseKeyWasInstalled;

            // The tab opens on the settings of all servers.
            ServersListVm.IsAllServersActive = true;
            _serversListModel.StartUpdatingServers();
        }

        /// <summary>A channel's binding was changed on the servers tab.</summary>
        public event Action<Guid> CameraChanged;

        public event Action NewLicenseKeyWasInstalled;

        public ServersListVm ServersListVm { get; }

        public SelectedServerInfoVm SelectedServerInfoVm { get; }

        public SelectedMultiServerInfoVm SelectedMultiServerInfoVm { get; }

        /// <summary>True while the list's header is chosen and the settings of all servers show.</summary>
        public bool IsAllServersSelected
        {
            get { return NotifyPropertyGet(() => IsAllServersSelected); }
            private set { NotifyPropertySet(() => IsAllServersSelected, value); }
        }

        public void NotifyStorageAvailableChanged(bool isStorageAvailable)
        {
            ServersListVm.IsStorageNotAvailable = !isStorageAvailable;
        }

        /// <summary>Chooses the server with this id in the list; an unknown id changes nothing.</summary>
        public void NotifyServerChanged(Guid serverId)
        {
            var server = ServersListVm.Servers.FirstOrDefault(item => !item.IsHeader && item.SecServer.Id == serverId);
            if (server != null)
            {
                ServersListVm.SelectedServer = server;
            }
        }

        public void Dispose()
        {
            _serversListModel.Dispose();
            SelectedServerInfoVm.Dispose();
            SelectedMultiServerInfoVm.Dispose();
            CameraChanged = null;
            NewLicenseKeyWasInstalled = null;
        }

        private void OnSelectedServerChanged(ServerItemVm serverItemVm)
        {
            IsAllServersSelected = serverItemVm.IsHeader;
            SelectedMultiServerInfoVm.OnMultiServerSelected(serverItemVm);
            if (!serverItemVm.IsHeader)
            {
                SelectedServerInfoVm.ChangeSelectedServer(serverItemVm);
            }
        }

        private void OnNewLicenseKeyWasInstalled()
        {
            ServersListVm.CheckLicenseParameters();
            NewLicenseKeyWasInstalled?.Invoke();
        }
    }
}
