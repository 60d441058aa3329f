/*
 * Lists five server states, each with a Description key. Disconnect uses a different key from the
 * Disconnect value in the storage status enum.
 */
using System.ComponentModel;

namespace Configurator.TabServers.ListServers
{
	public enum ServerOnOffStatus
	{
		[Description("ConfigStorage.States.Connect")]
		Connect,
		[Description("ConfigStorage.States.Disconnect2")]
		Disconnect,
		[Description("ConfigStorage.States.IncorrectConfig")]
		IncorrectConfig,
		[Description("ConfigStorage.States.LicenceError")]
		LicenceError,
		[Description("ConfigStorage.States.ArchiveFilesCorrupted")]
		ArchiveFilesCorrupted
	}
}
