/*
 * Lists seven drive archive modes, each tagged with a Description key. NotUsed is 0 and is
 * therefore the enum default.
 */
using System.ComponentModel;

namespace Configurator.TabServers
{
	public enum DriveArchiveModes
	{
		[Description("Configurator.ServerSettingsEditor.ArchiveOptionsExpander.NotUsed")]
		NotUsed,
		[Description("Configurator.ServerSettingsEditor.ArchiveOptionsExpander.ArchiveAndDb")]
		ArchiveAndDb,
		[Description("Configurator.ServerSettingsEditor.ArchiveOptionsExpander.ArchiveOnly")]
		ArchiveOnly,
		[Description("Configurator.ServerSettingsEditor.ArchiveOptionsExpander.Emergency")]
		Emergency,
		[Description("Configurator.ServerSettingsEditor.ArchiveOptionsExpander.EmergencyAndDb")]
		EmergencyAndDb,
		[Description("Configurator.ServerSettingsEditor.ArchiveOptionsExpander.DbOnly")]
		DbOnly,
		/// <summary>
		/// Duplicate is last, at value 6. Inserting a member above it would change the numbers of
		/// every member after it.
		/// </summary>
		[Description("Configurator.ServerSettingsEditor.ArchiveOptionsExpander.Duplicate")]
		Duplicate
	}
}
