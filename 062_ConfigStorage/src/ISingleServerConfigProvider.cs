/*
 * Service bundling the single-server reader and store, storage provider, config store, user-config
 * provider, logger and root password provider; SynchronizeSingleServer takes a config store and a
 * time-sync scheduler.
 */
using Gardalor;
using Gardalor.Config;
using Gardalor.ConfigProviding;

internal interface ISingleServerConfigProvider : IService
{
	ISingleServerConfigReader SingleServerConfigReader { get; }

	ISingleServerConfigStore SingleServerConfigStore { get; }

	IStorageProvider StorageProvider { get; }

	IConfigStore ConfigStore { get; }

	IUserConfigProvider ConfigProviderService { get; }

	IAuthLogger AuthLogger { get; }

	RootPasswordProvider RootPasswordProvider { get; }

	string ServerName { get; }

	void SynchronizeSingleServer(IConfigStore configStore, TimeSyncScheduler timeSyncScheduler);
}
