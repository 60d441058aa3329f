/*
 * Lists six storage states, several of which share Description keys. NeedUpdateMainServer has
 * Main's key, and the other two update states have Connect's key.
 */
using System.ComponentModel;

namespace Configurator.TabServers.ListServers
{
	public enum ServerStorageStatus
	{
		[Description("ConfigStorage.States.Connect")]
		Connect,	
		[Description("ConfigStorage.States.Disconnect")]
		Disconnect,
		[Description("ConfigStorage.States.Main")]
		Main,
		[Description("ConfigStorage.States.Main")]
		NeedUpdateMainServer,
		[Description("ConfigStorage.States.Connect")]
		NeedUpdateServer,
		[Description("ConfigStorage.States.Connect")]
		NeedUpdateConfigurator
	}
}
