using Gardalor;
using Alarus.ConfigProviding;

/// <summary>
/// Config access when only this server is configured.
/// </summary>
internal interface ISingleServerConfigProvider : IService
{
	ISingleServerConfigReader SingleServerConfigReader { get; }

	void SynchronizeSingleServer(IConfigStore configStore, TimeSyncScheduler timeSyncScheduler);
}
