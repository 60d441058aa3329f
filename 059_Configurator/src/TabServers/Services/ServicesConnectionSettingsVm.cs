using GUISDK.Helpers;

namespace Configurator.TabServers.Services
{
    /// <summary>The connection settings of the servers' services, shown with the settings of all servers.</summary>
    internal class ServicesConnectionSettingsVm : BaseViewModel
    {
        public ServicesConnectionSettingsVm(IServersViewModelsFactory serversViewModelsFactory)
        {
            ServersViewModelsFactory = serversViewModelsFactory;
        }

        public IServersViewModelsFactory ServersViewModelsFactory { get; }
    }
}
