/*
 * Service exposing the config provider, writer, authorization and archive-info parts;
 * SynchronizeConfig receives the store, connection tracker, license protector, logger and
 * monitoring pusher as arguments.
 */
using Gardalor;

internal interface IConfigSynchronizer : IService
{
	IConfigProvider ConfigProvider { get; }

	IConfigWriter ConfigWriter { get; }

	AuthorizationService AuthorizationService { get; }

	MultiServerArchiveInfoKeeper MultiServerArchiveInfoKeeper { get; }

	void SynchronizeConfig(IConfigStore configStore, ServerConnectionTracker connectionTracker, VideowallLicenseProtector licenseProtector, IAuthLogger authLogger, IMonitoringPusher monitoringPusher);
}
