/*
 * Creates watchdog requests for one server, each built from the same server URLs and authorization
 * data with an action matching its method. Info and reset requests name a port, and autosearch
 * does not.
 */
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ClientServer.Watchdog;

namespace Configurator.TabServers.WatchdogSettings
{
    internal class WatchdogRequestsFactory : IWatchdogRequestsFactory
    {
        private readonly ServerUrls _serverUrls;
        private readonly AuthInfo _authInfo;
        private readonly ServerCredentials _credentials;

        public WatchdogRequestsFactory(ServerCredentials credentials, AuthInfo authInfo)
        {
            _credentials = credentials;
            _authInfo = authInfo;
            // The URL set is built once here from the credentials' ServerUrl and shared by every
            // request this factory creates.
            _serverUrls = new ServerUrls(_credentials.ServerUrl);
        }

        public SingleObjectRequest CreateWatchdogInfoRequest(string portName)
        {
            return new WatchdogRequest(_serverUrls, _authInfo, portName, WatchdogRequestAction.Info);
        }

        public SingleObjectRequest CreateWatchdogResetRequest(string portName)
        {
            return new WatchdogRequest(_serverUrls, _authInfo, portName, WatchdogRequestAction.Reset);
        }

        public SingleObjectRequest CreateWatchdogAutosearchRequest()
        {
            return new WatchdogRequest(_serverUrls, _authInfo, WatchdogRequestAction.Autosearch);
        }
    }
}
