/*
 * Lists two drive states, Ok and NotFound, each tagged with a Description key. Ok is the default.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Gardalor.ClientServer;

namespace Configurator.TabServers.Services.ArchiveEpisodes
{
	public enum DriveStatus
	{
		[Description("Configurator.ArchiveEpisodes.Ok")]
		Ok,
		[Description("Configurator.ArchiveEpisodes.NotFound")]
		NotFound
	}
}
