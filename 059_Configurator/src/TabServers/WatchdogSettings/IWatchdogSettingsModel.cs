/*
 * Declares three async watchdog calls: info yields WatchdogInfo, reset yields nothing, and
 * autosearch yields a string.
 */
using System.Threading.Tasks;
using Gardalor.ClientServer.Watchdog;

namespace Configurator.TabServers.WatchdogSettings
{
	internal interface IWatchdogSettingsModel
	{
		Task<WatchdogInfo> SendInfoRequestAsync(string portName);

		Task SendResetRequestAsync(string portName);

		Task<string> SendAutosearchRequestAsync();
	}
}
