/*
 * BindingToServerType starts at 1, so its default value of 0 names no member. ServerState uses
 * default numbering.
 */
using Gardalor.ClientServer;
using Gardalor.Config;

namespace Configurator.TabServers
{
	internal enum BindingToServerType
	{
		ToRegular = 1,
		ToReservedServer = 2,
		ToReplicationServer = 3,
		ToVideoAnalyticsServer = 4
	}
}

namespace Configurator.TabServers.ListServers
{
	internal enum ServerState
	{
		Exist, NotExist, Unavailable, ConfigChanged
	}
}
