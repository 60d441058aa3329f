/*
 * Declares builders for three watchdog requests. The info and reset requests take a port name, and
 * autosearch takes none.
 */
using Gardalor.ClientServer;

namespace Configurator.TabServers.WatchdogSettings
{
	internal interface IWatchdogRequestsFactory
	{
		SingleObjectRequest CreateWatchdogInfoRequest(string portName);

		SingleObjectRequest CreateWatchdogResetRequest(string portName);

		SingleObjectRequest CreateWatchdogAutosearchRequest();
	}
}
