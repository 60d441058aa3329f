/*
 * Service exposing the current server state and notifications for deletion, attachment,
 * availability changes and single-server config changes.
 */
using Gardalor;
using Gardalor.Common;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using System;

internal interface IServerNotifier : IService
{
	ServerStates ServerState { get; }

	void NotifyServerDeleted(Guid serverId);

	void NotifyServerAttached(Guid serverId);

	void NotifyAvailabilityChanged(AvailabilityStatus availabilityStatus);

	void NotifyAboutSingleServerConfigChanged(SingleServerConfig singleServerConfig);
}
