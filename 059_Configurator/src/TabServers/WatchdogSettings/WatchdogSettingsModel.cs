using System.Threading.Tasks;
using Gardalor.ClientServer.Watchdog;

namespace Configurator.TabServers.WatchdogSettings
{
    /// <summary>Sends the watchdog requests the factory makes to the server, each on a worker.</summary>
    internal class WatchdogSettingsModel : IWatchdogSettingsModel
    {
        private readonly IWatchdogRequestsFactory _requestsFactory;

        public WatchdogSettingsModel(IWatchdogRequestsFactory requestsFactory)
        {
            _requestsFactory = requestsFactory;
        }

        public Task<WatchdogInfo> SendInfoRequestAsync(string portName)
        {
            return Task.Run(() => (WatchdogInfo)_requestsFactory.CreateWatchdogInfoRequest(portName).Do());
        }

        public Task SendResetRequestAsync(string portName)
        {
            return Task.Run(() => _requestsFactory.CreateWatchdogResetRequest(portName).Do());
        }

        /// <summary>The serial port the board was found on.</summary>
        public Task<string> SendAutosearchRequestAsync()
        {
            return Task.Run(() => ((WatchdogInfo)_requestsFactory.CreateWatchdogAutosearchRequest().Do()).PortName);
        }
    }
}
