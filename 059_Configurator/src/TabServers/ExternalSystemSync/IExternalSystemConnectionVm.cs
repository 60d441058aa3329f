/*
 * Declares one method that returns ExternalSystemSettings for external system sync.
 */
using ExternalSystemDataSync.Settings;

namespace Configurator.TabServers.ExternalSystemSync
{
	internal interface IExternalSystemConnectionVm
	{
		ExternalSystemSettings GetExternalSystemSyncSettings();
	}
}
