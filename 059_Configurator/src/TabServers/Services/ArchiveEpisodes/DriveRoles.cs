/*
 * DriveRoles is a Flags enum: None is 0 and ArchiveEpisodes is bit 0x01, so roles combine with
 * bitwise OR.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Gardalor.ClientServer;

namespace Configurator.TabServers.Services.ArchiveEpisodes
{
	[Flags]
	public enum DriveRoles
	{
		[Description("Configurator.ArchiveEpisodes.None")]
		None = 0x00,

		[Description("Configurator.ArchiveEpisodes.ArchiveEpisodesTitle")]
		ArchiveEpisodes = 0x01
	}
}
