using Gardalor;
using Alarus.Common;
using Alarus.ConfigProviding;
using System;

/// <summary>
/// Broadcasts server lifecycle and availability events.
/// </summary>
internal interface IServerNotifier : IService
{
	void NotifyServerDeleted(Guid serverId);

	void NotifyServerAttached(Guid serverId);

	void NotifyAvailabilityChanged(AvailabilityStatus availabilityStatus);

	void NotifyAboutSingleServerConfigChanged(SingleServerConfig singleServerConfig);
}
